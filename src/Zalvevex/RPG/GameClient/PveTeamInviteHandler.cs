namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The invitations are sent, the reply to "team.pve.invite": it raises TeamPveInviteResponse.
    /// </summary>
    public class PveTeamInviteHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            // The reply carries nothing; its arrival is the answer.
            GameEntry.Event.Fire(EventId.TeamPveInviteResponse, new CommonEventArgs((int)EventId.TeamPveInviteResponse));
        }
    }
}
