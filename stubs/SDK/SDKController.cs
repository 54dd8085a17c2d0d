// Stand-in for the native platform SDK bridge (the device's SDKs are not here).
public class SDKController
{
    private static readonly SDKController s_Instance = new SDKController();

    public static SDKController GetInstance()
    {
        return s_Instance;
    }

    /// <summary>
    /// Opens the help desk's view; there is no help desk here, so it is logged.
    /// </summary>
    public void ShowElva()
    {
        UnityEngine.Debug.Log("[SDK] ShowElva");
    }

    public void StopSDK()
    {
        UnityEngine.Debug.Log("[SDK] StopSDK");
    }
}
