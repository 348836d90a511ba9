using UnityEngine;

namespace Game
{
    /// <summary>
    /// 延迟DelayTime，挂在对象禁用。
    /// 一般用于串行式的时间控制
    /// </summary>
    public class AutoDisableAfter : MonoBehaviour
    {
        public float DelayTime;
        float timer;

        /// <summary>
        /// Each enable counts DelayTime again, so a reused object shows for the whole time.
        /// </summary>
        void OnEnable()
        {
            timer = 0;
        }

        /// <summary>
        /// Time counts only while this component updates.
        /// </summary>
        private void Update()
        {
            timer += Time.deltaTime;
            if (timer > DelayTime)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
