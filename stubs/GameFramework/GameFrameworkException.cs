// Stand-in for the Game Framework's exception type (the framework's core library is not here).
using System;

namespace GameFramework
{
    /// <summary>
    /// Thrown when the framework is used against its rules.
    /// </summary>
    public class GameFrameworkException : Exception
    {
        public GameFrameworkException(string message)
            : base(message)
        {
        }
    }
}
