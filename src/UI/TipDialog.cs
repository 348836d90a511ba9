/*
 * Shows UIInfo.TipDialogTxt when enabled and fades it out. showTime counts down from 2.5 seconds,
 * the text's alpha follows it clamped to the 0–1 range, and the object deactivates once the
 * countdown reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 中间提示弹出后，渐渐消失
    /// </summary>
    public class TipDialog : MonoBehaviour
    {
        /// <summary>
        /// 提示的信息
        /// </summary>
        public Text tipText;
        /// <summary>
        /// 显示时间
        /// </summary>
        public float showTime = 2.5f;

        private Color icolor = Color.white;

        private void OnEnable()
        {
            showTime = 2.5f;
            icolor = Color.white;
            SetText(UIInfo.TipDialogTxt);
        }

        private void Update()
        {
            if (showTime > 0)
            {
                showTime -= Time.deltaTime;
                // The text stays opaque for the first 1.5 seconds; when showTime is 0.4 the alpha
                // is 0.4.
                icolor.a = Mathf.Clamp01(showTime);
                tipText.color = icolor;
            }
            else
            {
                this.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Restarts the 2.5-second countdown, so the tip stays visible for the full time from this
        /// call.
        /// </summary>
        public void SetText(string text)
        {
            tipText.text = text;
            showTime = 2.5f;
        }
    }
}
