// Stand-in for the Unity engine (not here): the device's screen, a fixed 160 dpi.
namespace UnityEngine
{
    public static class Screen
    {
        public static float dpi
        {
            get
            {
                return 160f;
            }
        }
    }
}
