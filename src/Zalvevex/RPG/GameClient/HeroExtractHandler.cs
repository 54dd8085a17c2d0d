namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "hero.extract" (a summon): adds the summoned hero, applies the items spent and
    /// raises GashaponResponse with the hero's id, which the summon screen shows.
    /// </summary>
    public class HeroExtractHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCHeroExtract t = Deserialize<SCHeroExtract>(data);
            if (t.playerInfo != null)
            {
                GameEntry.Data.User.PushUpdate(t.playerInfo);
            }

            GameEntry.Data.User.UpdateHeros(t.hero, false);
            GameEntry.Event.Fire(EventId.GashaponResponse, new CommonEventArgs((int)EventId.GashaponResponse, t.hero.Id));
        }
    }
}
