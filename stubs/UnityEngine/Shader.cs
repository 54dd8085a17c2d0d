// Stand-in for the Unity engine (not here): a shader. Nothing is drawn, so a shader is a named
// placeholder.
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// The shader of that name.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }
}
