namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "player.view.info": the player's data goes into DataCache, then
    /// GetPlayerInfoResponse is raised with the player's user id.
    /// </summary>
    public class ViewPlayerInfoHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            PBPlayerInfo t = Deserialize<PBPlayerInfo>(data);
            GameEntry.Data.DataCache.UpdateUserData(t);
            GameEntry.Event.Fire(EventId.GetPlayerInfoResponse, new CommonEventArgs((int)EventId.GetPlayerInfoResponse, t.UserId));
        }
    }
}
