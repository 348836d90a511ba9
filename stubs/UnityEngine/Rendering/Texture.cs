// Stand-in for Unity's Texture, RenderTexture, RenderTextureFormat and Sprite: blank art that only carries its name and size.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        BGRA32 = 20
    }

    public class Texture : Object
    {
        internal int pixelWidth;
        internal int pixelHeight;

        protected Texture()
        {
        }
    }

    public class RenderTexture : Texture
    {
        internal int depthBits;
        internal RenderTextureFormat textureFormat;

        RenderTexture()
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            pixelWidth = width;
            pixelHeight = height;
            depthBits = depth;
            textureFormat = format;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite()
        {
        }
    }
}
