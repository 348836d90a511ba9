// Stand-in for Unity's TextGenerator: the text layout cache of a UI Text; it lays nothing out.
namespace UnityEngine
{
    public sealed class TextGenerator
    {
        public TextGenerator()
        {
        }
    }
}
