// Stand-in for the Game Framework's event-args base class (the framework's core library is not here).
using System;

namespace GameFramework
{
    /// <summary>
    /// Base of every event argument that the framework passes around.
    /// </summary>
    public abstract class GameFrameworkEventArgs : EventArgs
    {
    }
}
