/*
 * Records the server's target choice for a battle unit. The reply goes into ChooseTargetData, the
 * pending request keyed by protocol plus source id is cleared, and the first target is stored in
 * BattleProtos as a BattleTargetChoosed entry.
 */
using UnityEngine;
using GameFramework.Event;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class ChooseTargetHandler : BasePacketHandler
    {
        public ChooseTargetHandler()
            : base()
        {
        }

        public override void Handle(byte[] data)
        {
            SCChooseTargets res = Deserialize<SCChooseTargets>(data);
            GameFramework.Log.Info("ChooseTargetHandler----------"+res.targets[0]);
            // Update comes first because the keys and the stored target read SourceId and Targets
            // from the updated data.
            GameEntry.Data.ChooseTargetData.Update(res);
            if (GameEntry.Data.BattleProtosRequest.ContainsKey(Protocol.BATTLE_CHOOSE_TARGETS+GameEntry.Data.ChooseTargetData.SourceId.ToString()))
            {
                GameEntry.Data.BattleProtosRequest.Remove(Protocol.BATTLE_CHOOSE_TARGETS + GameEntry.Data.ChooseTargetData.SourceId.ToString());
                GameFramework.Log.Info("Remove Portocols:"+Protocol.BATTLE_CHOOSE_TARGETS+"     "+GameEntry.Data.ChooseTargetData.SourceId.ToString());
            }
            if (!GameEntry.Data.BattleProtos.ContainsKey(EventId.ChooseTarget.ToString() + GameEntry.Data.ChooseTargetData.SourceId.ToString()))
            {
                GameEntry.Data.BattleProtos.Add(EventId.ChooseTarget.ToString() + GameEntry.Data.ChooseTargetData.SourceId.ToString(), new CommonEventArgs(EventType.BattleTargetChoosed, GameEntry.Data.ChooseTargetData.Targets[0]));
                // The camera change fires only when the entry is newly added, so a repeated reply
                // for the same source causes no second switch.
                GameEntry.Event.Fire(EventId.LeaderChooseTarget, new CommonEventArgs(EventType.ChangeCamera,1));
                Debug.Log("ChooseTargetHandler:::::::" + GameEntry.Data.ChooseTargetData.Targets[0]);
            }
        }
    }
}
