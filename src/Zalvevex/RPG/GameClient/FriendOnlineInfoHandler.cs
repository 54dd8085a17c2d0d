namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The alliance members online, the reply to "friend.get.online.info": it raises
    /// FriendOnlineInfoResponse with the SCFriendGetInfo.
    /// </summary>
    public class FriendOnlineInfoHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCFriendGetInfo t = Deserialize<SCFriendGetInfo>(data);
            GameEntry.Event.Fire(EventId.FriendOnlineInfoResponse, new CommonEventArgs((int)EventId.FriendOnlineInfoResponse, t));
        }
    }
}
