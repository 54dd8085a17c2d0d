// Stand-in for the Unity Game Framework (not here): the framework's own entry, which shuts the
// framework down.
namespace UnityGameFramework.Runtime
{
    public enum ShutdownType
    {
        None,
        Restart,
        Quit,
    }

    public static class GameEntry
    {
        public static void Shutdown(ShutdownType shutdownType)
        {
        }
    }
}
