namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The team joined, the reply to "team.pve.join": it fills GameEntry.Data.PVETeam and opens
    /// the team lobby, or has the open lobby show the team (UpdateTeamInfo).
    /// </summary>
    public class PveTeamJoinHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCPveTeamJoin t = Deserialize<SCPveTeamJoin>(data);
            GameEntry.Data.PVETeam.Update(t.teamInfo);
            if (GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm))
            {
                GameEntry.Event.Fire(EventId.UpdateTeamInfo, new UpdateTeamInfoEventArgs(t.teamInfo));
            }
            else
            {
                UIManager.OpenOrganizeTeamForm();
            }
        }
    }
}
