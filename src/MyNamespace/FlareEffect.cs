/*
 * Makes a CanvasGroup pulse forever. `time` climbs until it reaches `Interval`, then falls until
 * it reaches `MiniTime`, and the alpha is always `time / Interval`. With Interval 1 and MiniTime
 * 0.3, the alpha swings between about 0.3 and 1.
 */
using UnityEngine;
using UI;

namespace MyNamespace
{
    public class FlareEffect : MonoBehaviour
    {
        public float Interval;
        public float MiniTime;

        float time;

        CanvasGroup group;

        bool flag;
        /// <summary>
        /// Needs a CanvasGroup on the same object. Setting `flag` true makes the first phase a
        /// fade-in from alpha 0.
        /// </summary>
        public void Awake()
        {
            time = 0;

            group = GetComponent<CanvasGroup>();
            flag = true;
        }


        // Update is called once per frame
        void Update()
        {
            if (flag)
            {
                if (time < Interval)
                {
                    time += Time.deltaTime;
                    group.alpha = time / Interval;
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                // Dividing by Interval, not MiniTime, in the falling phase keeps the low point at
                // MiniTime / Interval rather than 0.
                if (time > MiniTime)
                {
                    time -= Time.deltaTime;
                    group.alpha = time / Interval;
                }
                else
                {
                    flag = true;
                }
            }
        }
    }
}
