// Stand-in for Unity's SystemInfo: the headless device supports every render texture format.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format)
        {
            return true;
        }
    }
}
