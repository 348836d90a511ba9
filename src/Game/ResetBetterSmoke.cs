/*
 * Keeps a reused smoke trail from carrying state between activations. OnValidate fills the
 * reference from the same GameObject. OnEnable clamps the trail's first point to this transform.
 * OnDisable clears the trail's points and clamp, so the next enable starts fresh.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
namespace Game
{
    public class ResetBetterSmoke : MonoBehaviour
    {
        public SmokeTrail smoke;

        void OnValidate()
        {
            if (smoke == null)
            {
                smoke = GetComponent<SmokeTrail>();
            }
        }

        void OnEnable()
        {
            smoke.ClampFirstPointTo(transform);
        }

        void OnDisable()
        {
            smoke.ClearSystem(true);
            smoke.ClearClamp();
        }
    }
}
