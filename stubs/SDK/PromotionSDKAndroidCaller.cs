// Stand-in for the app store bridge of the device (not here): there is no store to jump to.
public static class PromotionSDKAndroidCaller
{
    /// <summary>
    /// Opens the game's store page; answers false, as no store is here.
    /// </summary>
    public static bool JumpToGooglePlay()
    {
        UnityEngine.Debug.Log("[SDK] JumpToGooglePlay: no app store here");
        return false;
    }
}
