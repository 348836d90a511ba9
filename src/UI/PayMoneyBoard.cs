/*
 * Runs the money shop list, where cash packs are paid for with diamonds. It loads all cash entries
 * once, rebuilds one list item per entry on every enable, and tracks a selected index for gamepad
 * navigation. Clicks and submit both go to PayMoneyListOnClick. That method stores the choice and
 * either opens a confirmation dialog or spends the diamonds directly, granting coins on success or
 * showing a not-enough-diamonds notice. Update keeps this object selected while no dialog is open,
 * so it receives move, submit and cancel events.
 */
using UnityEngine;
using System.Collections;
using GameClient;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI
{
    public class PayMoneyBoard : MonoBehaviour, ISubmitHandler, IMoveHandler, ICancelHandler
    {
        public PayMonenyList PayMonenyList;

        private List<CashData> cashDatas;

        private RectTransform panel;

        private float Height;

        /// <summary>
        /// Kept across disable and enable, so rebuilding the list reselects the last chosen item.
        /// </summary>
        private int selectIndex = 0;

        private List<PayMoneyListItem> payMoneyListItems = new List<PayMoneyListItem>();

        public void Awake()
        {

            PayMonenyList.OnListItemClick += PayMoneyListOnClick;
            cashDatas = Client.Cash.GetAllCashDatas();
            panel = PayMonenyList.ScrollRect.content;
            Height = panel.rect.height;
            // The content width is 600 per entry plus 100; four entries give 2500.
            panel.sizeDelta = new Vector2(cashDatas.Count * 600 + 100, Height);
        }

        public void OnEnable()
        {
            StartCoroutine(UpdateInfo());
        }

        void Update()
        {
            if (!EventSystem.current.alreadySelecting
                && EventSystem.current.currentSelectedGameObject != this.gameObject
                && MainUIController.Instance.CurrentDialogType == DialogType.None)
            {
                // Takes selection only when no selection change is in progress and no dialog is
                // open, so a dialog's own controls keep focus.
                EventSystem.current.SetSelectedGameObject(this.gameObject);
            }
        }

        public IEnumerator UpdateInfo()
        {
            // Yields one frame, so the rebuild runs after the enable call has returned.
            yield return 0;
            PayMonenyList.RemoveAll();
            payMoneyListItems.Clear();
            for (int i = 0; i < cashDatas.Count; i++)
            {
                // Items are built in entry order, so list position i matches cashDatas[i] and the
                // index passed back on click.
                var listItem = PayMonenyList.AddListItem(cashDatas[i], i) as PayMoneyListItem;
                payMoneyListItems.Add(listItem);
            }

            SelectItem(selectIndex);
        }

        public void PayMoneyListOnClick(int index)
        {
            var cashData = cashDatas[index];
            if (cashData != null)
            {
                UIInfo.SelectBuyCash = cashData;
                // When ShouldConfirm is set, nothing is spent here; the dialog takes over, with
                // the pack left in UIInfo.SelectBuyCash.
                if (Client.Spree.ShouldConfirm)
                {
                    MainUIController.Instance.Show(DialogType.CheckIsBuyMoney);
                }
                else
                {
                    // Price is spent in diamonds. Coins equal to Amount are added only if
                    // UseDiamond reports true; false plays the error sound and shows the
                    // not-enough-diamonds notice.
                    Client.ModPlayer.Player.UseDiamond(cashData.Price, t =>
                    {
                        if (t)
                        {
                            AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                            Client.ModPlayer.Player.GetCoin(cashData.Amount, false);
                            CommonTipDialog.TipStr = "购买成功！\n\n您获得了 " + cashData.Amount + " 美元";
                            MainUIController.Instance.Show(DialogType.CommonTip);
                        }
                        else
                        {
                            AudioController.Instance.SetAudio(AudioName.Audio_Error, AudioState.Play);
                            MainUIController.Instance.Show(TipType.Notice, "钻石数量不足");
                        }
                    }
                    );
                    if (TopBoard.Ins != null)
                    {
                        TopBoard.Ins.UpdateInfo();
                    }
                }
            }
            // Selection moves to the clicked item whether or not a purchase ran.
            SelectItem(index);
        }

        public void OnSubmit(BaseEventData eventData)
        {
            PayMoneyListOnClick(selectIndex);
        }

        //在手柄左右切换选择项
        public void OnMove(AxisEventData eventData)
        {
            // Wraps around: Left from 0 goes to the last entry, and Right from the last entry goes
            // to 0. With 3 entries, Left from 0 gives 2.
            int index = selectIndex;
            if (eventData.moveDir == MoveDirection.Left)
            {
                index--;
                index = index < 0 ? cashDatas.Count - 1 : index;
                SelectItem(index);
            }
            else if (eventData.moveDir == MoveDirection.Right)
            {
                index++;
                index = index >= cashDatas.Count ? 0 : index;
                SelectItem(index);
            }
        }

        /// <summary>
        /// Unmarks every other item and then marks item i; i must be a valid index into the built
        /// items.
        /// </summary>
        public void SelectItem(int i)
        {
            selectIndex = i;
            for (int count = 0; count < payMoneyListItems.Count; count++)
            {
                if (count != selectIndex)
                {
                    payMoneyListItems[count].UnSelect();
                }
            }
            payMoneyListItems[selectIndex].Select();
        }

        public void OnCancel(BaseEventData eventData)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
        }

      
    }
}
