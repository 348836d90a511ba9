/*
 * Watches the Toggle on the same GameObject and swaps openLabel between two captions each time the
 * toggle's value changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 这个类用于开启或者关闭游戏音频
    /// </summary>
    public class AudioSwitch : MonoBehaviour
    {
        /// <summary>
        /// 开和关闭的字样
        /// </summary>
        public Text openLabel;
        private void Start()
        {
            // GetComponent returns null without a Toggle on this object, and the AddListener call
            // then throws.
            Toggle toggle = gameObject.GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((value) => { OnValueChanged(value); });
        }
        private void OnValueChanged(bool value) {
            if (value)
            {
                // The label is only written on a change, so it keeps its authored text until the
                // first toggle.
                openLabel.text = "关";
            }
            else {
                openLabel.text = "开";
            }
        }
    }
}
