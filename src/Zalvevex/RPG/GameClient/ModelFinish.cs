namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The end of the data sheets' loading. Its value is the EventId it is raised under.
    /// </summary>
    public enum ModelFinish
    {
        Finish = EventId.ModelLoadingSuccess,
    }
}
