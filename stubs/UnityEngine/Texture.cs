// Stand-in for the Unity engine (not here): image assets. Nothing is drawn, so a texture is a
// named blank placeholder.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
