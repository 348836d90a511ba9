/*
 * Clears the trail's points whenever the component is disabled. OnValidate fills the reference
 * from the same GameObject.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

namespace Game
{
    public class ResetBetterTrail : MonoBehaviour
    {
        public Trail trail;

        void OnValidate()
        {
            if (trail == null)
            {
                trail = GetComponent<Trail>();
            }
        }

        void OnDisable()
        {
            trail.ClearSystem(true);
        }
    }
}
