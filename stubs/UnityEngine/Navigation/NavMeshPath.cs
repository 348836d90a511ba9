// Stand-in for Unity's NavMeshPath: the corners of a path that NavMeshAgent.CalculatePath fills
// and SetPath follows (on the flat ground of the stand-in: the start and the target).
namespace UnityEngine
{
    public sealed class NavMeshPath
    {
        internal Vector3[] cornerPoints = new Vector3[0];

        public NavMeshPath()
        {
        }
    }
}
