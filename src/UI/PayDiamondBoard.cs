/*
 * Runs the diamond shop list. It loads all IAP entries once, rebuilds one list item per entry on
 * every enable, and tracks a selected index for gamepad navigation. Clicks and submit both go to
 * PayDiamodListOnClick. That method stores the choice and either opens a confirmation dialog or
 * charges the cost directly, granting diamonds on success. Update keeps this object selected while
 * no dialog is open, so it receives move, submit and cancel events.
 */
using UnityEngine;
using System.Collections;
using GameClient;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI
{
    public class PayDiamondBoard : MonoBehaviour, ISubmitHandler, ICancelHandler, IMoveHandler
    {
        public PayDiamondList PayDiamondList;

        private List<IAPData> iapDatas;

        private RectTransform panel;

        private float Height;

        /// <summary>
        /// Kept across disable and enable, so rebuilding the list reselects the last chosen item.
        /// </summary>
        private int selectIndex = 0;

        private List<PayDiamondListItem> payDiamondListItems = new List<PayDiamondListItem>();

        public void Awake()
        {

            PayDiamondList.OnListItemClick += PayDiamodListOnClick;
            iapDatas = Client.IAP.GetAllIAPData();
            panel = PayDiamondList.ScrollRect.content;
            Height = panel.rect.height;
            // The content width is 600 per entry plus 100; three entries give 1900.
            panel.sizeDelta = new Vector2(iapDatas.Count * 600 + 100, Height);
        }

        public void OnEnable()
        {
            StartCoroutine(UpdateInfo());
        }

        public IEnumerator UpdateInfo()
        {
            // Yields one frame, so the rebuild runs after the enable call has returned.
            yield return 0;
            PayDiamondList.RemoveAll();
            payDiamondListItems.Clear();
            for (int i = 0; i < iapDatas.Count; i++)
            {
                // Items are built in entry order, so list position i matches iapDatas[i] and the
                // index passed back on click.
                var listItem = PayDiamondList.AddListItem(iapDatas[i], i) as PayDiamondListItem;
                payDiamondListItems.Add(listItem);
            }
            SelectItem(selectIndex);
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

        public void PayDiamodListOnClick(int index)
        {

            var iapdata = iapDatas[index];
            if (iapdata != null)
            {
                UIInfo.SelectBuyDiamond = iapdata;
                // When ShouldConfirm is set, no charge happens here; the dialog takes over, with
                // the pack left in UIInfo.SelectBuyDiamond.
                if (Client.Spree.ShouldConfirm)
                {
                    MainUIController.Instance.Show(DialogType.CheckIsBuyDiamond);
                }
                else
                {
                    // Diamonds are granted and the success tip is shown only when the cost
                    // callback reports true; a false result does nothing in this handler.
                    iapdata.CostInfo.Cost(b =>
                    {
                        if (b)
                        {
                            AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                            CommonTipDialog.TipStr = "购买成功！\n\n您获得了 " + iapdata.Amount + " 钻石";
                            MainUIController.Instance.Show(DialogType.CommonTip);
                            Client.ModPlayer.Player.GetDiamond(iapdata.Amount);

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

        public void OnCancel(BaseEventData eventData)
        {
            AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
        }

        public void OnSubmit(BaseEventData eventData)
        {
            PayDiamodListOnClick(selectIndex);
        }

        //在手柄左右切换选择项
        public void OnMove(AxisEventData eventData)
        {
            // Wraps around: Left from 0 goes to the last entry, and Right from the last entry goes
            // to 0. With 5 entries, Right from 4 gives 0.
            int index = selectIndex;
            if (eventData.moveDir == MoveDirection.Left)
            {
                index--;
                index = index < 0 ? iapDatas.Count - 1 : index;
                SelectItem(index);
            }
            else if (eventData.moveDir == MoveDirection.Right)
            {
                index++;
                index = index >= iapDatas.Count ? 0 : index;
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
            for (int count = 0; count < payDiamondListItems.Count; count++)
            {
                if (count != selectIndex)
                {
                    payDiamondListItems[count].UnSelect();
                }
            }
            payDiamondListItems[selectIndex].Select();
        }
    }
}
