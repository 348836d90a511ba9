/*
 * Shows the static TipStr, which callers set before opening the dialog, each time it is enabled.
 * On close, if TipStr is the purchase-failed message, it resumes the game in the Game menu and
 * resumes the countdown on any failure board that exists. An open SpreeDialog is cancelled
 * regardless of the message.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class CommonTipDialog : MonoBehaviour
    {
        public static string TipStr = string.Empty;
        public Text Tip;
        private void OnEnable()
        {
            Tip.text = CommonTipDialog.TipStr;
        }
        void OnDisable()
        {
            // The three checks are independent, so more than one resume can run on the same close.
            if (TipStr.Equals("购买失败，请重新尝试购买") && MainUIController.Instance.CurrentMenuType == MenuType.Game)
            {
                GameManager.Ins.ResumeGame();
            }
            if (TipStr.Equals("购买失败，请重新尝试购买") && GameFailureBoard.Ins != null)
            {
                GameFailureBoard.Ins.ResumeCountDown();
            }
            if (TipStr.Equals("购买失败，请重新尝试购买") && SurviveFailureBoard.Ins != null)
            {
                SurviveFailureBoard.Ins.ResumeCountDown();
            }

            if (SpreeDialog.Ins != null && SpreeDialog.Ins.gameObject.activeSelf)
            {
                SpreeDialog.Ins.OnCancel();
            }

        }
    }
}
