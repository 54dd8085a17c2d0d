using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class TaxHandler : BasePacketHandler
    {
        public TaxHandler()
        {

        }

        /// <summary>
        /// The reply to "home.castle.tax": the rewards of the tax or trade go to the listeners
        /// with the packet, which show them.
        /// </summary>
        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------TaxHandler----------------------");
            var t = Deserialize<SCTax>(data);
            GameEntry.Event.Fire(EventId.HomeTaxResponse, new CommonEventArgs((int)EventId.HomeTaxResponse, t));
        }
    }
}
