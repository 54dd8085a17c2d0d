namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The player left the team, the reply to "team.pve.leave": it empties GameEntry.Data.PVETeam
    /// and raises LeavePveTeam.
    /// </summary>
    public class PveTeamLeaveHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            // The reply carries nothing; its arrival is the answer.
            GameEntry.Data.PVETeam.Update(null);
            GameEntry.Event.Fire(EventId.LeavePveTeam, new CommonEventArgs((int)EventId.LeavePveTeam));
        }
    }
}
