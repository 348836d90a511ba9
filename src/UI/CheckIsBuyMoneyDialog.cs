/*
 * Confirmation dialog for exchanging diamonds for coins. One frame after enable it reads
 * UIInfo.SelectBuyCash and shows the price in diamonds and the item name. Buy or submit calls
 * UseDiamond with that price: on success the callback credits data.Amount coins and shows a
 * notice, and on failure it plays an error sound and shows a not-enough-diamonds notice. Update
 * keeps this object selected so that submit and cancel events reach it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class CheckIsBuyMoneyDialog : MonoBehaviour, IEventSystemHandler, ISubmitHandler, ICancelHandler
    {
        public Text price;
        public Text Goods;
        public Button Buy;
        private GameClient.CashData data;


        public void Awake()
        {
            Buy.onClick.AddListener(BuyOnclick);
        }
        public void OnEnable()
        {
            StartCoroutine(UpdateInfo());
        }
        public IEnumerator UpdateInfo()
        {
            yield return 0;
            data = UIInfo.SelectBuyCash;
            if (data != null)
            {
                price.text = data.Price + "钻石";
                Goods.text = "购买" + data.Name;
            }

        }
        

        public void BuyOnclick()
        {
            StartCoroutine(BuyOnclickIEnumerator());

        }
        
        public IEnumerator BuyOnclickIEnumerator()
        {
            yield return 0;

            // The close call is inside this check, so with no selection the Buy button leaves the
            // dialog open.
            if (data != null)
            {
                GameClient.Client.ModPlayer.Player.UseDiamond(data.Price, delegate (bool t) {
                    if (t)
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                        GameClient.Client.ModPlayer.Player.GetCoin(data.Amount, false);
                        MainUIController.Instance.Show(TipType.Notice, "您已成功获得" + data.Name);
                    }
                    else
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Error, AudioState.Play);
                        MainUIController.Instance.Show(TipType.Notice, "钻石数量不足");
                    }
                });
                //更新玩家头拍
                if (TopBoard.Ins != null)
                {
                    // Runs right after UseDiamond returns, whether or not the callback has fired
                    // by then.
                    TopBoard.Ins.UpdateInfo();
                }
                //关闭兑换预览窗口
                MainUIController.Instance.MenuBackButton();

            }
        }
        void Update()
        {

            // Same selection guard as the diamond dialog: it reselects this object only when no
            // selection change is already in progress.
            if (EventSystem.current.alreadySelecting == false && EventSystem.current.currentSelectedGameObject != this.gameObject)
            {
                EventSystem.current.SetSelectedGameObject(this.gameObject);
            }
        }

        public void OnSubmit(BaseEventData eventData)
        {
            BuyOnclick();
        }

        public void OnCancel(BaseEventData eventData)
        {
            // Cancel closes the dialog without playing a sound.
            MainUIController.Instance.MenuBackButton();
        }

    }
}
