/*
 * Passes a join-application notice to AllianceData.NoticeApply, then fires
 * AllianceInfoUpdateResponse without a payload, so listeners read state after the notice is
 * applied.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class NoticeApplyHandler : BasePacketHandler
    {
        public NoticeApplyHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            Debug.Log("-------------------NoticeApplyHandler----------------------");
            var t = Deserialize<SCNoticeApply>(data);
            GameEntry.Data.AllianceData.NoticeApply(t);
            GameEntry.Event.Fire(EventId.AllianceInfoUpdateResponse, new CommonEventArgs((int)EventId.AllianceInfoUpdateResponse));
        }
    }
}
