namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The leader put the player out of the team, pushed on "team.pve.kicked.push": it empties
    /// GameEntry.Data.PVETeam and raises PveTeamKicked.
    /// </summary>
    public class PveTeamKickedPushHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            // The push carries nothing; its arrival is the news.
            GameEntry.Data.PVETeam.Update(null);
            GameEntry.Event.Fire(EventId.PveTeamKicked, new CommonEventArgs((int)EventId.PveTeamKicked));
        }
    }
}
