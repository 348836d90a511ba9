/*
 * Confirmation dialog for the spree stored in UIInfo.SelectBuySpree. It fills the price and name
 * text one frame after enabling. A click, a submit or the Buy button runs the spree's cost flow. A
 * successful purchase plays a sound, shows a common tip and goes back one menu, while cancel plays
 * a close sound and goes back without buying.
 */
using System.Collections;
using GameClient;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class CheckIsBuySpreeDialog : MonoBehaviour, IEventSystemHandler, ISubmitHandler, ICancelHandler
    {
        public Text price;
        public Text Goods;
        public Button Buy;

        private SpreeData data;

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
            // The selection is read one frame after enabling, so a value assigned in the same
            // frame the dialog opened is still picked up.
            yield return 0;
            data = UIInfo.SelectBuySpree;
            if (data != null)
            {
                // A pay value of zero is shown as 0.1 yuan, and any other value is shown as it is
                // with the yuan suffix.
                if (data.CostInfo.PayValue == 0)
                {
                    price.text = "0.1元";
                }
                else
                {
                    price.text = data.CostInfo.PayValue + "元";
                }
                Goods.text = "购买" + data.SpreeName;
            }
        }

        public void BuyOnclick()
        {
            StartCoroutine(BuyOnclickIEnumerator());
        }
        public IEnumerator BuyOnclickIEnumerator()
        {
            yield return 0;
            // If the selection was null when UpdateInfo ran, buying does nothing; a failed cost
            // shows no message.
            if (data != null)
                data.CostInfo.Cost(b =>
                {
                    if (b)
                    {
                        AudioController.Instance.SetAudio(AudioName.Audio_Buy, AudioState.Play);
                        CommonTipDialog.TipStr = "购买成功！";
                        MainUIController.Instance.Show(DialogType.CommonTip);
                        MainUIController.Instance.MenuBackButton();
                    }
                });
        }

        void Update()
        {
            // Reselects this object every frame so that submit and cancel events from the event
            // system keep reaching it.
            if (!EventSystem.current.alreadySelecting && EventSystem.current.currentSelectedGameObject != gameObject)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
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
