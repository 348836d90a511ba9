// Stand-in for Unity's Physics queries over the enabled colliders of active scene objects,
// triggers included (Unity 5.3 queries hit triggers by default): OverlapSphere, Raycast and
// RaycastAll. A collider counts if its GameObject's layer is in the mask; a ray starting inside a
// collider does not hit it. Shapes come from the transforms as they are at the call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        const int AllLayers = -1;
        const int DefaultRaycastLayers = ~(1 << 2);

        static List<Collider> Candidates(int layerMask)
        {
            List<Collider> all = new List<Collider>();
            PhysicsWorld.Collect(all, null);
            all.RemoveAll(c => (layerMask & (1 << c.gameObject.layer)) == 0);
            return all;
        }

        /// <summary>The colliders in the mask whose shapes touch the sphere, in hierarchy order.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            WorldShape sphere = WorldShape.Capsule(position, position, radius);
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
                if (ShapeMath.Overlap(c.GetWorldShape(), sphere))
                    found.Add(c);
            return found.ToArray();
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        }

        /// <summary>The nearest collider the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (RaycastHit hit in Cast(origin, direction, maxDistance, layerMask))
                if (!found || hit.m_Distance < hitInfo.m_Distance)
                {
                    hitInfo = hit;
                    found = true;
                }
            return found;
        }

        /// <summary>Every collider the ray enters within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, layerMask).OrderBy(h => h.m_Distance).ToArray();
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 unit = direction.normalized;
            if (unit.sqrMagnitude <= 0f || !(maxDistance >= 0f))
                return hits;
            foreach (Collider c in Candidates(layerMask))
            {
                float t = ShapeMath.RayEntry(c.GetWorldShape(), origin, unit);
                if (t >= 0f && t <= maxDistance)
                    hits.Add(new RaycastHit { m_Collider = c, m_Point = origin + unit * t, m_Distance = t });
            }
            return hits;
        }
    }
}
