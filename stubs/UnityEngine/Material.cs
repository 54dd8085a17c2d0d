// Stand-in for the Unity engine (not here): a material. Nothing is drawn, so it only keeps the
// values set on its shader's properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();

        public Material()
        {
        }

        public Material(Shader shader)
        {
        }

        public Texture mainTexture { get; set; }

        public int renderQueue { get; set; }

        public void SetInt(string name, int value)
        {
            m_Ints[name] = value;
        }
    }
}
