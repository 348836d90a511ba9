/*
 * Revive offer with a countdown. On enable it prices the revive from the death count, checks
 * whether diamonds must be bought first, and restarts the countdown. Update drains the countdown
 * and switches to the SurviveAccount menu when it runs out. A click or submit stops the countdown,
 * then either buys the missing diamonds and revives, or spends diamonds and revives straight away.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Game;
using GameClient;
using UnityEngine.EventSystems;

namespace UI
{
    public class SurviveFailureBoard : MonoBehaviour, ISubmitHandler
    {
        public static SurviveFailureBoard Ins;
        public float showTime;
        public Image Forceground;
        public Text content;
        public Text DemainNumber;
        public Button ReceveButton;
        public Text BtnRevive;
        public Text BuyTip;
        public GameObject DiamondIcon;

        private bool IsBuy;
        private int needDiamond;
        private float time;
        private bool IsCountDown;
        public void Awake()
        {
            Ins = this;
            IsCountDown = true;
            ReceveButton.onClick.AddListener(OnReceveButtonClick);
        }
        public void OnEnable()
        {
            if (GameManager.Ins.DeadCount != -1)
            {
                // The price doubles per death from 10 and is capped at 80: DeadCount 0 gives 10, 1
                // gives 20, 2 gives 40, 3 gives 80, and 4 gives 160, cut down to 80. A DeadCount
                // of -1 makes the revive free.
                needDiamond = 10 * (int)Mathf.Pow(2, GameManager.Ins.DeadCount);
                if (needDiamond > 80)
                {
                    needDiamond = 80;
                }
            }
            else
            {
                needDiamond = 0;
            }
            // Incremented on every enable, so the next showing costs the next step.
            GameManager.Ins.DeadCount++;
            DemainNumber.text = "拥有" + GameClient.Client.Player.Diamond;
            if (needDiamond > (int)GameClient.Client.Player.Diamond)
            {
                IsBuy = true;
                var tip = UIInfo.isRevive ? " 原地复活" : " 立即购买";
                if (needDiamond == 0)
                {
                    DiamondIcon.SetActive(false);
                    BtnRevive.text = tip;
                }
                else
                {
                    DiamondIcon.SetActive(true);
                    BtnRevive.text = needDiamond + tip;
                }
               
                // The shortfall is passed in; for example, needing 40 while holding 25 asks for a
                // package for 15 diamonds.
                UIInfo.SelectBuyDiamond = GameClient.Client.IAP.GetIAPDataByDiamond(needDiamond - (int)GameClient.Client.Player.Diamond);
                BuyTip.text = "花费" + UIInfo.SelectBuyDiamond.CostInfo.PayValue + "元购买" + UIInfo.SelectBuyDiamond.Amount + "钻石";
            }
            else
            {
                IsBuy = false;
                if (needDiamond == 0)
                {
                    DiamondIcon.SetActive(false);
                    BtnRevive.text = " 原地复活";
                }
                else
                {
                    DiamondIcon.SetActive(true);
                    BtnRevive.text = needDiamond + " 原地复活";
                }
                BuyTip.text = string.Empty;
            }
            // time restarts only if the countdown was still running when the board was last
            // hidden; otherwise the earlier value is kept.
            if(IsCountDown)
            {
                time= 0;
            }
            IsCountDown = true;
        }

        void Update()
        {
            // Keeps this board selected in the EventSystem so a Submit input reaches OnSubmit.
            if (!EventSystem.current.alreadySelecting && EventSystem.current.currentSelectedGameObject != gameObject)
                EventSystem.current.SetSelectedGameObject(gameObject);
            if (!IsCountDown)
                return;
            if (time < showTime)
            {
                time += Time.deltaTime;
                Forceground.fillAmount = 1 - time / showTime;
                // Shows the seconds left plus one, truncated: with showTime 5 and time 0.3,
                // (int)(4.7 + 1) gives 5.
                content.text = ((int)((showTime - time) + 1)).ToString();
            }
            else
            {
                // Once time reaches showTime, this runs on every frame while the board stays
                // enabled and the countdown is running.
                MainUIController.Instance.Show(MenuType.SurviveAccount);
            }
        }

        public void OnReceveButtonClick()
        {
            // The countdown is stopped first so it cannot switch menus while a purchase or revive
            // is pending.
            IsCountDown = false;
            if (IsBuy)
            {
                UIInfo.SelectBuyDiamond.CostInfo.Cost((bool b) =>
                {
                    if (b)
                    {
                        GameClient.Client.ModPlayer.Player.GetDiamond(UIInfo.SelectBuyDiamond.Amount);
                        // Only a successful purchase continues: the diamonds are added and Revive
                        // runs 0.1 seconds later. A failed one leaves the countdown stopped until
                        // SetIsCountDown or ResumeCountDown is called.
                        StartCoroutine(DelayRestart());
                    }
                });
            }
            else
            {
                Revive();
            }
        }

        IEnumerator DelayRestart()
        {
            yield return new WaitForSeconds(0.1f);
            Revive();
        }

        void Revive()
        {
            // On success the hero is revived, the menu returns to Game, and time is reset for the
            // next showing.
            GameClient.Client.Player.UseDiamond(needDiamond, (t) =>
            {
                if (t)
                {
                    UIInterface.ReviceHero();
                    OBROBEXLuminanceHolder.ins.StartAnim(GameManager.Ins.ReviveColorCure, 2, true);
                    MainUIController.Instance.MenuBackButton();
                    MainUIController.Instance.Show(MenuType.Game);
                    time = 0;
                }
            });
            // These refreshes are issued right after UseDiamond is called, not inside its
            // callback.
            GamePlayBoard.Ins.UpdateCoin();
            GamePlayBoard.Ins.UpdateDiamond();
        }
        public void SetIsCountDown()
        {
            // Resumes only when the board itself is active; ResumeCountDown below resumes without
            // that check.
            if (gameObject.activeSelf)
            {
                IsCountDown = true;
            }
        }

        public void OnSubmit(BaseEventData eventData)
        {
            OnReceveButtonClick();
        }

        public void ResumeCountDown()
        {
            IsCountDown = true;
        }
    }


}
