namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "player.view.infos": each player's data goes into DataCache, then
    /// GetPlayerInfosResponse is raised for the chat rows waiting for it.
    /// </summary>
    public class ViewPlayerInfosHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCViewPlayerInfos t = Deserialize<SCViewPlayerInfos>(data);
            for (int i = 0; i < t.players.Count; i++)
            {
                GameEntry.Data.DataCache.UpdateUserData(t.players[i]);
            }
            GameEntry.Event.Fire(EventId.GetPlayerInfosResponse, new CommonEventArgs((int)EventId.GetPlayerInfosResponse, t));
        }
    }
}
