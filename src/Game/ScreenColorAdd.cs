/*
 * On enable, asks TELVOTECScreenColorAddHolder.Ins to play the Color gradient over ColorAddTime
 * seconds, at once or after DelayTime seconds when Delay is set.
 */
using UnityEngine;


namespace Game
{
    public class ScreenColorAdd : MonoBehaviour
    {
        public bool Delay;
        [HeavyDutyInspector.HideConditional("Delay", true)]
        public float DelayTime;

        public Gradient Color;
        public float ColorAddTime = 1;

        float timer;
        bool started;
        void OnEnable()
        {
            StartEffect();
        }

        void StartEffect()
        {
            if (Delay)
            {
                started = true;
                // Resetting here means each delayed enable waits the full DelayTime again, even if
                // a previous wait was cut off by disabling.
                timer = 0;
            }
            else
                TELVOTECScreenColorAddHolder.Ins.StartAnim(ColorAddTime, Color);
        }


        void Update()
        {
            if (started)
            {
                timer += Time.deltaTime;
                if (timer > DelayTime)
                {
                    TELVOTECScreenColorAddHolder.Ins.StartAnim(ColorAddTime, Color);
                    started = false;
                    timer = 0;
                }
            }
        }
    }
}
