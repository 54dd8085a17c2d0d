// Stand-in for the Game Framework's entity interface (the framework's core library is not here).
namespace GameFramework.Entity
{
    /// <summary>
    /// An entity that the entity manager shows and hides.
    /// </summary>
    public interface IEntity
    {
    }
}
