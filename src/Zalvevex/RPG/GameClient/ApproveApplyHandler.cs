/*
 * On result 1 after approving an application, fires AllianceMessageResponse without a payload. Any
 * other result stores nothing and fires nothing.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ApproveApplyHandler : BasePacketHandler
    {
        public ApproveApplyHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------ApproveApplyHandler----------------------");
            var t = Deserialize<SCApproveApply>(data);
            if (t.result == 1)
            {
                GameEntry.Event.Fire(EventId.AllianceMessageResponse, new CommonEventArgs((int)EventId.AllianceMessageResponse));
            }
        }
    }
}
