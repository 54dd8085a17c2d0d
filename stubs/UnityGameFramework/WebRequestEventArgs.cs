// Stand-in for the Unity Game Framework (not here): the results of a web request, raised under
// WebRequestSuccess and WebRequestFailure with the request's serial id.
using GameFramework.Event;

namespace UnityGameFramework.Runtime
{
    public sealed class WebRequestSuccessEventArgs : GameEventArgs
    {
        private readonly byte[] m_WebResponseBytes;

        public WebRequestSuccessEventArgs(int serialId, string webRequestUri, byte[] webResponseBytes)
        {
            SerialId = serialId;
            WebRequestUri = webRequestUri;
            m_WebResponseBytes = webResponseBytes;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.WebRequestSuccess;
            }
        }

        public int SerialId { get; private set; }

        public string WebRequestUri { get; private set; }

        public byte[] GetWebResponseBytes()
        {
            return m_WebResponseBytes;
        }
    }

    public sealed class WebRequestFailureEventArgs : GameEventArgs
    {
        public WebRequestFailureEventArgs(int serialId, string webRequestUri, string errorMessage)
        {
            SerialId = serialId;
            WebRequestUri = webRequestUri;
            ErrorMessage = errorMessage;
        }

        public override int Id
        {
            get
            {
                return (int)EventId.WebRequestFailure;
            }
        }

        public int SerialId { get; private set; }

        public string WebRequestUri { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
