// Stand-in for the PigeonCoopToolkit trail renderers (Trail, SmokeTrail, SmoothTrail): components
// that keep the emit flag and the clamp target they are given and draw nothing.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    /// <summary>What the three trail components share: the emit flag and clearing the drawn points.</summary>
    public abstract class TrailBase : MonoBehaviour
    {
        /// <summary>Whether the trail lays down new points; a pooled effect turns it off while despawned.</summary>
        public bool Emit = true;

        /// <summary>Drops the points drawn so far; the argument is the emit state the trail keeps afterwards.</summary>
        public void ClearSystem(bool emitState)
        {
            Emit = emitState;
        }
    }

    public class Trail : TrailBase
    {
    }

    public class SmoothTrail : TrailBase
    {
    }

    public class SmokeTrail : TrailBase
    {
        /// <summary>The transform the first point follows, or null when not clamped.</summary>
        public Transform ClampTarget { get; private set; }

        /// <summary>Keeps the first point of the smoke on the given transform.</summary>
        public void ClampFirstPointTo(Transform target)
        {
            ClampTarget = target;
        }

        public void ClearClamp()
        {
            ClampTarget = null;
        }
    }
}
