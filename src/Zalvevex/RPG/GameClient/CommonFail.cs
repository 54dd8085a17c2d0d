namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The outcome that a CommonEventArgs reports for a request. As with EventType, each value is
    /// the EventId that the event is raised under, so its handlers receive it.
    /// </summary>
    public enum CommonFail
    {
        CommonSuccess = EventId.ChangeNameResponse,
    }
}
