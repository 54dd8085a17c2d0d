// Stand-in for the Game Framework's entity group interface (the framework's core library is not here).
namespace GameFramework.Entity
{
    /// <summary>
    /// A group that entities are shown in.
    /// </summary>
    public interface IEntityGroup
    {
        string Name { get; }
    }
}
