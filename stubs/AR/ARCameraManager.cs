// Stand-in for the AR activity's camera scene (the device's camera and sensors are not here): it
// keeps what the main screen hands it for the AR scene.
public class ARCameraManager
{
    public enum ARMode
    {
        Free,
    }

    /// <summary>
    /// What the AR scene shows: the hero's skin and the mode.
    /// </summary>
    public class ARCacheData
    {
        public ARCacheData(int skinId, ARMode mode)
        {
            SkinId = skinId;
            Mode = mode;
        }

        public int SkinId { get; private set; }

        public ARMode Mode { get; private set; }
    }

    public static ARCacheData cacheData;
}
