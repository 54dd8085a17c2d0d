using GameFramework.Event;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// An event raised under the given id, with an optional payload. An int payload is also in
    /// intData and a string payload in stringData.
    /// </summary>
    public class CommonEventArgs : GameEventArgs
    {
        private readonly int m_Id;

        public CommonEventArgs(int id, object data = null)
        {
            m_Id = id;
            objectData = data;
            if (data is int)
            {
                intData = (int)data;
            }
            stringData = data as string;
        }

        public CommonEventArgs(EventType type, object data = null)
            : this((int)type, data)
        {
        }

        public CommonEventArgs(CommonFail result, object data = null)
            : this((int)result, data)
        {
        }

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public object objectData { get; private set; }

        public int intData { get; private set; }

        public string stringData { get; private set; }
    }
}
