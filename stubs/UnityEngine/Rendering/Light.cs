// Stand-in for Unity's Light: a component with no lighting.
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
    }
}
