namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player's data, the reply to "player.get.info": it fills GameEntry.Data.User and the
    /// server's time, and raises UpdatePlayerData.
    /// </summary>
    public class PlayerInfoHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            PBPlayerInfo t = Deserialize<PBPlayerInfo>(data);
            GameEntry.Data.User.Update(t);
            GameEntry.Data.Time.serverTime = t.serverTime;
            GameEntry.Data.LocalData.InitLocalData();
            GameEntry.Event.Fire(EventId.UpdatePlayerData, new CommonEventArgs((int)EventId.UpdatePlayerData, t));
        }
    }
}
