/*
 * Turns trail emission on when the component is enabled and off when it is disabled.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

namespace Game
{
    public class ResetBetterSmoothTrail : MonoBehaviour
    {
        public SmoothTrail trail;
        void OnEnable()
        {
            trail.Emit = true;
        }

        void OnDisable()
        {
            trail.Emit = false;
        }
    }
}
