// Stand-in for Unity's Collider: the shape a GameObject has for physics queries and triggers. It
// takes part while it is enabled and its object is active; a trigger collider sends OnTrigger*
// messages (see PhysicsWorld). Abstract: only its shapes (BoxCollider, CapsuleCollider) are added.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        bool m_Enabled = true;
        bool m_IsTrigger;

        protected Collider()
        {
            PhysicsWorld.Touch();
        }

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        /// <summary>Whether physics sees this collider: enabled, not destroyed, its object active.</summary>
        internal bool Live
        {
            get { return !destroyed && m_Enabled && owner != null && owner.activeInHierarchy; }
        }

        /// <summary>The nearest Rigidbody on this object or an ancestor, or null.</summary>
        internal Rigidbody AttachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }

        /// <summary>The collider's shape in world space, from its transform's position, rotation and lossyScale.</summary>
        internal abstract WorldShape GetWorldShape();

        internal static Vector3 AbsScale(Transform t)
        {
            Vector3 s = t.lossyScale;
            return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
        }
    }
}
