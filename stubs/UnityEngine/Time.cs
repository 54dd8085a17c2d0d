// Stand-in for the Unity engine (not here): the frame clock, advanced by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance(float delta)
        {
            deltaTime = delta;
            time += delta;
            frameCount++;
        }
    }
}
