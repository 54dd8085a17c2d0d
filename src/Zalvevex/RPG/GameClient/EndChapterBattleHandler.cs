namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "battle.end.phase": the result of the stage. Its rewards wait in
    /// BattleEndData until a screen shows them, the heroes take their new levels and experience,
    /// and EndBattleResponse carries whether the battle was won.
    /// </summary>
    public class EndChapterBattleHandler : BasePacketHandler
    {
        public EndChapterBattleHandler()
            : base()
        {
        }

        public override void Handle(byte[] data)
        {
            SCEndChapterBattle res = Deserialize<SCEndChapterBattle>(data);
            GameEntry.Data.BattleEndData.AttachItems.AddRange(res.Items);
            GameEntry.Data.BattleEndData.AttachItems.AddRange(res.FirstPassItems);
            if (res.Heros.Count > 0)
            {
                GameEntry.Data.User.UpdateHeros(res.Heros, false);
            }

            GameEntry.Event.Fire(EventId.EndBattleResponse, new CommonEventArgs((int)EventId.EndBattleResponse, res.win));
        }
    }
}
