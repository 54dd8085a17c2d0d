/*
 * Handles six challenge message types. Tip, list and report messages are first stored in
 * ChallengeTipData, ChallengeMisc and ChallengeReports and then announced. The tip and list events
 * carry the message, while the report event carries none. Target view, score reward and rank
 * reward messages are not stored and reach listeners only as event payloads.
 */
using ProtoBuf;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ChallengeTipHandler : BasePacketHandler
    {
        public ChallengeTipHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeTip>(data);
            // The store is updated before the event fires, so listeners can use either the store
            // or the payload.
            GameEntry.Data.ChallengeTipData.Update(t);
            GameEntry.Event.Fire(EventId.ChallengeTip, new CommonEventArgs((int)EventId.ChallengeTip, t));
        }
    }

    public class ChallengeMiscHandler : BasePacketHandler
    {
        public ChallengeMiscHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeList>(data);
            // As with tips, the list is stored before the event, which also carries the message.
            GameEntry.Data.ChallengeMisc.Update(t);
            GameEntry.Event.Fire(EventId.ChallengeMisc, new CommonEventArgs((int)EventId.ChallengeMisc, t));
        }
    }

    public class ChallengeReportHandler : BasePacketHandler
    {
        public ChallengeReportHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeViewFightResults>(data);
            GameEntry.Data.ChallengeReports.Update(t);
            // No payload is sent, so listeners must read ChallengeReports.
            GameEntry.Event.Fire(EventId.ChallengeReports, new CommonEventArgs((int)EventId.ChallengeReports));
        }
    }
    public class ChallengeViewTargetHandler : BasePacketHandler
    {
        public ChallengeViewTargetHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeViewTarget>(data);
            // Nothing keeps the target data beyond this event's payload.
            GameEntry.Event.Fire(EventId.ChallengeTarget, new CommonEventArgs((int)EventId.ChallengeTarget, t));
        }
    }

    public class ChallengeScoreRewardHandler : BasePacketHandler
    {
        public ChallengeScoreRewardHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeRewardScore>(data);
            // The reward reply is only forwarded; any change to player data is not made here.
            GameEntry.Event.Fire(EventId.ChallengeScoreReward, new CommonEventArgs((int)EventId.ChallengeScoreReward, t));
        }
    }

    public class ChallengeRankRewardHandler : BasePacketHandler
    {
        public ChallengeRankRewardHandler()
        {

        }

        public override void Handle(byte[] data)
        {
            var t = Deserialize<SCChallengeRewardRank>(data);
            // Forwarded like the score reward, without being stored.
            GameEntry.Event.Fire(EventId.ChallengeRankReward, new CommonEventArgs((int)EventId.ChallengeRankReward, t));
        }
    }
}
