// Stand-in for Unity's Rigidbody: makes its object's colliders (and those of its children) a
// moving body for trigger messages. Each fixed step a non-kinematic body moves by velocity; there
// is no gravity, mass or collision response (the prefabs' m_UseGravity is kept as plain data).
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
#pragma warning disable CS0414 // set by the prefabs, read by nothing
        bool m_UseGravity = true;
#pragma warning restore CS0414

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
    }
}
