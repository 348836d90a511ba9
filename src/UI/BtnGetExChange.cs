/*
 * Runs the redeem-code dialog button. A click checks that a code was typed, sends it through
 * Interface.GetChangeReward, and turns the numeric reply into an error message or, on success,
 * closes the dialog and grants rewards.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameClient;
using System;

namespace UI
{
    public class BtnGetExChange : MonoBehaviour, IPointerClickHandler
    {
        public Text labError;
        public InputField ExchangeCode;

        /// <summary>
        /// Clears the typed code and the error each time the dialog opens, so nothing from an
        /// earlier attempt carries over.
        /// </summary>
        void OnEnable()
        {
            ExchangeCode.text = string.Empty;
            labError.text = string.Empty;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            labError.text = string.Empty;
            string code = ExchangeCode.text;
            if (code.Equals(string.Empty))
            {
                labError.text = "兑换码不能为空！";
                return;
            }

            // The reply picks the branch: -1 shows the request-failed message, 0 is success, 10001
            // shows the already-used message, and any other value shows the wrong-code message.
            Interface.GetChangeReward(true, code, (int ret) =>
            {
                if (ret == -1)
                {
                    labError.text = "请求失败，请重新尝试";
                }
                else if (ret == 0)
                {
                    labError.text = string.Empty;
                    MainUIController.Instance.CloseDialogButton();
                    // The rewards granted are whatever UIInfo.RewardItems holds when reply 0
                    // arrives; the callback itself carries no items.
                    Client.Spree.GetAllReward(UIInfo.RewardItems);
                }
                else if (ret == 10001)
                {
                    labError.text = "该兑换码已被使用，请重新输入！";
                }
                else
                {
                    labError.text = "兑换码错误，请重新输入！";
                }
            });
        }

    }
}
