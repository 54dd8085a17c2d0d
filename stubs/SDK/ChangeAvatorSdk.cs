// Stand-in for the device's photo bridge (the native picker and camera are not here).
public static class ChangeAvatorSdk
{
    /// <summary>
    /// Opens the device's photo library to pick a portrait; there is none, so it is logged.
    /// </summary>
    public static void ChoosePhoto()
    {
        UnityEngine.Debug.Log("[SDK] ChoosePhoto");
    }

    /// <summary>
    /// Opens the device's camera to take a portrait; there is none, so it is logged.
    /// </summary>
    public static void CapturePhoto()
    {
        UnityEngine.Debug.Log("[SDK] CapturePhoto");
    }
}
