namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The reply to "player.marking": keeps the answer as the user's Marking and raises
    /// GameGradingResponse with it (1 support, 2 the store), which GameGradingForm acts on.
    /// </summary>
    public class MarkingHandler : BasePacketHandler
    {
        public override void Handle(byte[] data)
        {
            SCMarking t = Deserialize<SCMarking>(data);
            GameEntry.Data.User.UpdateMarking(t);
            GameEntry.Event.Fire(EventId.GameGradingResponse, new CommonEventArgs((int)EventId.GameGradingResponse, t.marking));
        }
    }
}
