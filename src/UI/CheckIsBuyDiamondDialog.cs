/*
 * Confirmation dialog for buying a diamond pack through its CostInfo. On enable it waits one
 * frame, reads the selected pack from UIInfo.SelectBuyDiamond and shows its price and name. The
 * Buy button or a submit event starts a coroutine that asks CostInfo to charge; on a successful
 * callback it plays a sound, shows a tip and credits the diamonds. Update keeps this object
 * selected in the EventSystem so that keyboard or controller submit and cancel events reach it.
 */
using GameClient;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace UI
{
    public class CheckIsBuyDiamondDialog : MonoBehaviour, IEventSystemHandler, ISubmitHandler, ICancelHandler
    {
        public Text price;
        public Text Goods;
        public Button Buy;
        private IAPData data;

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
            data = UIInfo.SelectBuyDiamond;
            // With no selection, the labels keep their earlier text and Buy only closes the
            // dialog.
            if (data != null)
            {
                price.text = data.CostInfo.PayValue + "元";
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
            if (data != null)
            {
                // The outcome arrives through this callback. The top board refresh and the menu
                // close below run as soon as Cost returns, which may be before the callback.
                data.CostInfo.Cost(delegate(bool b)
                {
                    if (b)
                    {

                        AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                        // TipStr has to be set before Show, because CommonTipDialog reads it in
                        // OnEnable.
                        CommonTipDialog.TipStr = "购买成功！\n\n您获得了 " + data.Amount + " 钻石";
                        MainUIController.Instance.Show(DialogType.CommonTip);
                        GameClient.Client.ModPlayer.Player.GetDiamond(data.Amount);
                    }
                });
                //更新玩家头拍
                if (TopBoard.Ins!=null)
                {
                    TopBoard.Ins.UpdateInfo();
                }
            }
            //关闭购买预览窗口
            MainUIController.Instance.MenuBackButton();
        }


        void Update()
        {
            // The alreadySelecting check avoids calling SetSelectedGameObject while the
            // EventSystem is already changing the selection.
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
            AudioController.Instance.SetAudio(AudioName.Audio_Button_Close, AudioState.Play);
            MainUIController.Instance.MenuBackButton();
        }


    }
}
