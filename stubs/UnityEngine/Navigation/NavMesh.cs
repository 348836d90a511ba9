// Stand-in for Unity's NavMesh queries and NavMeshHit. The stand-in's walkable ground is flat and
// everywhere, so SamplePosition always finds the point it is given.
namespace UnityEngine
{
    public struct NavMeshHit
    {
        internal Vector3 m_Position;

        public Vector3 position
        {
            get { return m_Position; }
        }
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { m_Position = sourcePosition };
            return true;
        }
    }
}
