namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The team changed, pushed on "team.pve.update.push": it updates GameEntry.Data.PVETeam and
    /// raises UpdateTeamInfo.
    /// </summary>
    public class PveTeamUpdatePushHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCPveTeamUpdatePush t = Deserialize<SCPveTeamUpdatePush>(data);
            GameEntry.Data.PVETeam.Update(t.teamInfo);
            GameEntry.Event.Fire(EventId.UpdateTeamInfo, new UpdateTeamInfoEventArgs(t.teamInfo));
        }
    }
}
