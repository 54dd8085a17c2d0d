// Stand-in for the Unity Game Framework (not here): the ids of the framework's own events. The
// game's own ids start at 50, after these.
namespace UnityGameFramework.Runtime
{
    public enum EventId
    {
        WebRequestSuccess = 1,
        WebRequestFailure,
        VersionListUpdateSuccess,
        VersionListUpdateFailure,
        ShowEntitySuccess,
    }
}
