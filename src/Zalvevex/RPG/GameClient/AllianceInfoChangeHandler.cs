/*
 * Applies an alliance info change to AllianceData. It fires no event, so views see the change only
 * when they next read AllianceData.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class AllianceInfoChangeHandler : BasePacketHandler
    {
        public AllianceInfoChangeHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------AllianceInfoChangeHandler----------------------");
            var t = Deserialize<SCAllianceInfoChange>(data);
            GameEntry.Data.AllianceData.Update(t);
        }
    }
}
