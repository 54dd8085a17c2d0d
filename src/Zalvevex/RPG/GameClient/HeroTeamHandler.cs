namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Reply to "battlearray.edit": saves the lineup in the player's teams and passes it on.
    /// </summary>
    public class HeroTeamHandler : BasePacketHandler
    {
        public HeroTeamHandler()
        {

        }

        /// <summary>
        /// The player's team of that type is replaced before the event, whose payload is the
        /// PBHeroTeam the server saved.
        /// </summary>
        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCHeroTeam>(data);
            GameEntry.Data.User.Update(t.team);
            GameEntry.Event.Fire(EventId.TeamEditResponse, new CommonEventArgs((int)EventId.TeamEditResponse, t.team));
        }
    }
}
