// Stand-in for the Unity engine (not here): a texture that a camera draws into. Nothing is drawn,
// so it only keeps its size and format.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public int width { get; set; }

        public int height { get; set; }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }
}
