using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class AssemblyHandler : BasePacketHandler
    {
        public AssemblyHandler()
        {

        }

        /// <summary>
        /// The quest building ("home.assembly"): its level goes to GameEntry.Data.Home, then
        /// HomeInfoResponse lets the main screen show the homestead red dot again.
        /// </summary>
        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------AssemblyHandler----------------------");
            var t = Deserialize<SCAssembly>(data);
            GameEntry.Data.Home.Update(t);
            GameEntry.Event.Fire(EventId.HomeInfoResponse, new CommonEventArgs((int)EventId.HomeInfoResponse, t));
        }
    }
}
