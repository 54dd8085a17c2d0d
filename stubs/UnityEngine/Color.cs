// Stand-in for the Unity engine (not here): an RGBA colour, each part from 0 to 1.
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black
        {
            get
            {
                return new Color(0f, 0f, 0f, 1f);
            }
        }
    }
}
