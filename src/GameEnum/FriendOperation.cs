namespace GameEnum
{
    /// <summary>
    /// What a friend row's button asks its list to do with that player.
    /// </summary>
    public enum FriendOperation
    {
        Apply,          // 申请加为好友
        Agree,          // 同意申请
        Refuse,         // 拒绝申请
        Check,          // 查看玩家
        Select,         // 选择队员
    }
}
