/*
 * Plays a series of CameraShake.Shake calls for ShakeTime seconds after each enable, at most one
 * per Interval seconds, with speed and distance shaped by two curves read at elapsed time over
 * ShakeTime. Amount, Rot and ShakeNumber pass through unchanged.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

namespace Game
{
    public class CameraShakeCurve : MonoBehaviour
    {
        public int ShakeNumber = 1;
        public Vector3 Amount;
        public Vector3 Rot;
        public float SpeedScale = 50;
        public AnimationCurve ShakeSpeedCurve;
        public float DistanceScale = 0.1f;
        public AnimationCurve ShakeDistanceCurve;
        public float Interval;
        public float ShakeTime;
        public float Speed = 50;
        [SerializeField]
        float nextUpdateTime;
        [SerializeField]
        float timer;
        [SerializeField]
        float startTime;

        void Awake()
        {
        }

        void OnEnable()
        {
            timer = 0;
            startTime = nextUpdateTime = Time.time;
        }

        void Update()
        {
            timer += Time.deltaTime;
            if (timer < ShakeTime)
            {
                startTime += Time.deltaTime;
                if (startTime > nextUpdateTime)
                {
                    // With ShakeTime 2 and timer 0.5 both curves are read at 0.25; a curve value
                    // of 1 gives speed SpeedScale and distance DistanceScale.
                    float progress = timer / ShakeTime;
                    float speed = ShakeSpeedCurve.Evaluate(progress) * SpeedScale;
                    float distance = ShakeDistanceCurve.Evaluate(progress) * DistanceScale;
                    CameraShake.Shake(ShakeNumber, Amount ,Rot,distance, speed, 0f, 0f, false);
                    nextUpdateTime = Time.time + Interval;
                }
            }
        }
    }
}
