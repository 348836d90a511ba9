// Stand-in for the Thinksquirrel camera shake utility: the static Shake the game calls. Nothing
// moves; the last request is kept for anyone who wants to look.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        /// <summary>The arguments of one Shake call.</summary>
        public struct ShakeRequest
        {
            public int numberOfShakes;
            public Vector3 shakeAmount;
            public Vector3 rotationAmount;
            public float distance;
            public float speed;
            public float decay;
            /// <summary>The seventh argument; the game passes 1 or 0.</summary>
            public float modifier;
            public bool multiplyByTimeScale;
        }

        /// <summary>Number of Shake calls so far.</summary>
        public static int ShakeCount { get; private set; }

        /// <summary>The arguments of the latest Shake call.</summary>
        public static ShakeRequest LastShake { get; private set; }

        /// <summary>Shakes the cameras; here only records the request.</summary>
        public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance,
            float speed, float decay, float modifier, bool multiplyByTimeScale)
        {
            ShakeCount++;
            LastShake = new ShakeRequest
            {
                numberOfShakes = numberOfShakes,
                shakeAmount = shakeAmount,
                rotationAmount = rotationAmount,
                distance = distance,
                speed = speed,
                decay = decay,
                modifier = modifier,
                multiplyByTimeScale = multiplyByTimeScale
            };
        }
    }
}
