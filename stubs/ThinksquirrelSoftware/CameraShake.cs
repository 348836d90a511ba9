// Stand-in for the Thinksquirrel camera shake utility: the static Shake the game calls. Nothing
// moves.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        /// <summary>Shakes the cameras; here nothing moves.</summary>
        public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance,
            float speed, float decay, float modifier, bool multiplyByTimeScale)
        {
        }
    }
}
