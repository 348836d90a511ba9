/*
 * Restarts an effect by deactivating and reactivating effectObject, which replays anything that
 * starts on enable. The second overload first moves this RectTransform to an anchored position.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 显示一些特殊的粒子效果
    /// </summary>
    public class ShowEffect : MonoBehaviour
    {
        public GameObject effectObject;
        private RectTransform rect;

        private void Start()
        {
            effectObject.SetActive(true);
            // rect is assigned only here, so the positioned overload needs Start to have run
            // first.
            rect = GetComponent<RectTransform>();
        }
        public void Show(bool show)
        {
            effectObject.SetActive(false);
            effectObject.SetActive(true);
        }
        /// <summary>
        /// 播放到指定地点
        /// </summary>
        public void Show(bool show ,Vector2 to) {
            rect.anchoredPosition = to;
            effectObject.SetActive(false);
            effectObject.SetActive(true);
        }

    }
}
