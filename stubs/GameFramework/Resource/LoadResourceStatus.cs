// Stand-in for the Game Framework's resource load status (the framework's core library is not
// here).
namespace GameFramework.Resource
{
    /// <summary>
    /// Why an asset did not load: the resources are the project's files, so only a missing one
    /// fails.
    /// </summary>
    public enum LoadResourceStatus
    {
        NotExist,
    }
}
