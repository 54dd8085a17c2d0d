namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A holder of the player's data that GameEntry.Data keeps.
    /// </summary>
    public interface IDataContainer
    {
    }
}
