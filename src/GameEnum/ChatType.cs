namespace GameEnum
{
    /// <summary>
    /// The chat channels, in the order of the chat window's tabs: tab key 0 is World, so a
    /// channel is its tab key plus one.
    /// </summary>
    public enum ChatType
    {
        World           = 1, // 世界
        Alliance        = 2, // 联盟
        Team            = 3, // 队伍
        System          = 4, // 系统
    }
}
