// Stand-in for the Game Framework's game event args (the framework's core library is not here).
namespace GameFramework.Event
{
    /// <summary>
    /// An event that is dispatched by its Id.
    /// </summary>
    public abstract class GameEventArgs : GameFrameworkEventArgs
    {
        /// <summary>
        /// The event id that handlers subscribe to.
        /// </summary>
        public abstract int Id
        {
            get;
        }
    }
}
