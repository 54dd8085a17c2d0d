using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class CastleHandler : BasePacketHandler
    {
        public CastleHandler()
        {

        }

        /// <summary>
        /// The castle ("home.castle"): its level, tax counts and times go to GameEntry.Data.Home,
        /// then HomeInfoResponse lets the main screen show the homestead red dot again.
        /// </summary>
        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------CastleHandler----------------------");
            var t = Deserialize<SCCastle>(data);
            GameEntry.Data.Home.Update(t);
            GameEntry.Event.Fire(EventId.HomeInfoResponse, new CommonEventArgs((int)EventId.HomeInfoResponse, t));
        }
    }
}
