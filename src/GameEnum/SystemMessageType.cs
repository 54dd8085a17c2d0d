namespace GameEnum
{
    /// <summary>
    /// The kind of a system chat row, the number in field 0 of its '|'-separated message.
    /// </summary>
    public enum SystemMessageType
    {
        AllianceInvitation  = 1, // 军团邀请
        PveTeam             = 2, // Pve组队邀请
    }
}
