/*
 * Hides DelayGo whenever this component is enabled and shows it once the timer exceeds DelayTime;
 * the timer then restarts, so the activation repeats every DelayTime.
 */
using UnityEngine;

namespace Game
{
    public class ActiveDelay : MonoBehaviour
    {

        public float DelayTime = 1f;
        public GameObject DelayGo;
        private float timer;

        void OnEnable()
        {
            DelayGo.SetActive(false);
            timer = 0;
        }

        void Update()
        {
            timer += Time.deltaTime;
            if (timer > DelayTime)
            {
                DelayGo.SetActive(true);
                timer = 0;
            }
        }
    }
}
