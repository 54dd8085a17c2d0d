// Stand-in for the Game Framework's module base class (the framework's core library is not here).
namespace GameFramework
{
    /// <summary>
    /// A framework module: updated every frame by its owner and shut down with it.
    /// </summary>
    internal abstract class GameFrameworkModule
    {
        /// <summary>
        /// Modules with a higher priority are updated first and shut down last.
        /// </summary>
        internal virtual int Priority
        {
            get
            {
                return 0;
            }
        }

        internal abstract void Update(float elapseSeconds, float realElapseSeconds);

        internal abstract void Shutdown();
    }
}
