namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// An invitation to a team, pushed on "team.pve.invite.push": it raises TeamInvitePush with
    /// the SCPveTeamInvitePush, which the main screen shows in the invitation popup.
    /// </summary>
    public class PveTeamInvitePushHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCPveTeamInvitePush t = Deserialize<SCPveTeamInvitePush>(data);
            GameEntry.Event.Fire(EventId.TeamInvitePush, new CommonEventArgs((int)EventId.TeamInvitePush, t));
        }
    }
}
