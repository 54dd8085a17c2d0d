// Stand-in for the Unity Game Framework (not here): the result of updating the resource version
// list.
using GameFramework.Event;

namespace UnityGameFramework.Runtime
{
    public enum CheckVersionListResult
    {
        Updated,
        NeedUpdate,
    }

    public sealed class VersionListUpdateSuccessEventArgs : GameEventArgs
    {
        public VersionListUpdateSuccessEventArgs(string downloadUri)
        {
            DownloadUri = downloadUri;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.VersionListUpdateSuccess;
            }
        }

        public string DownloadUri { get; private set; }
    }

    public sealed class VersionListUpdateFailureEventArgs : GameEventArgs
    {
        public VersionListUpdateFailureEventArgs(string downloadUri, string errorMessage)
        {
            DownloadUri = downloadUri;
            ErrorMessage = errorMessage;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.VersionListUpdateFailure;
            }
        }

        public string DownloadUri { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
