// Stand-in for the native platform SDK bridge (the device's SDKs are not here).
public partial class SDKController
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

    /// <summary>
    /// The player's alliance as the SDK was last told it: its id (empty when the player is in
    /// none), its name and the player's job in it.
    /// </summary>
    public string AllianceId { get; private set; } = string.Empty;

    public string AllianceName { get; private set; } = string.Empty;

    public int AllianceJob { get; private set; }

    /// <summary>
    /// Tells the SDK the alliance the player has joined or created; it is kept and logged.
    /// </summary>
    public void UpdateAllianceInfo(string allianceId, string allianceName, int job, bool refresh)
    {
        AllianceId = allianceId;
        AllianceName = allianceName;
        AllianceJob = job;
        UnityEngine.Debug.Log("[SDK] UpdateAllianceInfo " + allianceId + " " + allianceName + " " + job + " " + refresh);
    }

    /// <summary>
    /// Tells the SDK the player has left the alliance: it keeps none.
    /// </summary>
    public void ResetAllianceInfo()
    {
        AllianceId = string.Empty;
        AllianceName = string.Empty;
        AllianceJob = 0;
        UnityEngine.Debug.Log("[SDK] ResetAllianceInfo");
    }

    /// <summary>
    /// Gives the help desk the player's name and avatar; there is no help desk here, so it is logged.
    /// </summary>
    public void UpdateUserInfo()
    {
        UnityEngine.Debug.Log("[SDK] UpdateUserInfo");
    }

    /// <summary>
    /// Opens the game's page in the app store; there is no store here, so it is logged.
    /// </summary>
    public void JumpToGameStore()
    {
        UnityEngine.Debug.Log("[SDK] JumpToGameStore");
    }
}
