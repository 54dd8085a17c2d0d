// Stand-in for the Unity engine (not here): the device's screen, a fixed 160 dpi, 1136x640 and
// held in landscape; nothing turns it but code that sets orientation.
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

        public static int width
        {
            get
            {
                return orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown ? 640 : 1136;
            }
        }

        public static int height
        {
            get
            {
                return orientation == ScreenOrientation.Portrait || orientation == ScreenOrientation.PortraitUpsideDown ? 1136 : 640;
            }
        }

        public static bool autorotateToLandscapeLeft { get; set; }

        public static bool autorotateToLandscapeRight { get; set; }

        public static bool autorotateToPortrait { get; set; }

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }
}
