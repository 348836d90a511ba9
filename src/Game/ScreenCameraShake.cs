/*
 * On each enable, fires one CameraShake.Shake with the fields as parameters, at once or, when
 * Delay is set, after DelayTime seconds counted in Update. OnEnable clears the wait first, so
 * re-enabling during a wait restarts it rather than adding a second shake.
 */
using UnityEngine;

using ThinksquirrelSoftware.Utilities;

namespace Game
{
    public class ScreenCameraShake : MonoBehaviour
    {
        public bool Delay;
        [HeavyDutyInspector.HideConditional("Delay", true)]
        public float DelayTime;

        bool delayStared;
        float delayTimer;

        public int numberOfShakes = 2;
        public Vector3 shakeAmount = Vector3.one;
        public Vector3 rotationAmount = Vector3.one;
        public float distance = 0.1f;
        public float speed = 50;
        public float decay = 0.2f;
        public bool multiplyByTimeScale = true;

        void OnEnable()
        {
            delayStared = false;
            delayTimer = 0;
            StartEffect();
        }

        void StartEffect()
        {
            if (Delay)
                delayStared = true;
            else
                CameraShake.Shake(numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay, 1, multiplyByTimeScale);
        }

        void Update()
        {
            if (delayStared)
            {
                delayTimer += Time.deltaTime;
                // delayStared switches off as the shake fires, so one wait yields one shake.
                if (delayTimer >= DelayTime)
                {
                    delayTimer = 0;
                    delayStared = false;
                    CameraShake.Shake(numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay, 1, multiplyByTimeScale); 
                }
            }
        }
    }
}
