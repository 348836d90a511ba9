// Stand-in for Unity's Rigidbody: makes its object's colliders (and those of its children) a
// moving body for trigger messages. Each fixed step a non-kinematic body moves by velocity; there
// is no gravity, mass or collision response (useGravity is kept as plain data).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        sealed class Motion
        {
            public Vector3 velocity;
        }

        // Runtime state lives in a readonly holder so Instantiate does not copy it (as in Unity).
        readonly Motion motion = new Motion();
        bool m_IsKinematic;
        bool m_UseGravity = true;

        public Rigidbody()
        {
            PhysicsWorld.Touch();
        }

        public Vector3 velocity
        {
            get { return motion.velocity; }
            set { motion.velocity = value; }
        }

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        public bool useGravity
        {
            get { return m_UseGravity; }
            set { m_UseGravity = value; }
        }
    }
}
