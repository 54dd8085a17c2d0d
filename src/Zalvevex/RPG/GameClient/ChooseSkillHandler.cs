/*
 * Records the server's skill choice for a battle unit. The reply goes into ChooseSkillData, the
 * pending request keyed by protocol plus source id is cleared, and BattleSkillChoosed event args
 * are stored in BattleProtos instead of being fired.
 */
using UnityEngine;
using GameFramework.Event;
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class ChooseSkillHandler : BasePacketHandler
    {
        public ChooseSkillHandler()
            : base()
        {
        }

        public override void Handle(byte[] data)
        {
            GameFramework.Log.Info("ChooseSkillHandler");
            SCChooseSkill res = Deserialize<SCChooseSkill>(data);
            GameEntry.Data.ChooseSkillData.Update(res);
            // Update must run first, since both keys below read SourceId from the freshly updated
            // data.
            if (GameEntry.Data.BattleProtosRequest.ContainsKey(Protocol.BATTLE_CHOOSE_SKILL+GameEntry.Data.ChooseSkillData.SourceId.ToString()))
            {
                GameEntry.Data.BattleProtosRequest.Remove(Protocol.BATTLE_CHOOSE_SKILL + GameEntry.Data.ChooseSkillData.SourceId.ToString());
            }
            List<string> Keys = new List<string>(GameEntry.Data.BattleProtosRequest.Keys);
            for (var i = 0; i < Keys.Count; i++)
            {
                GameFramework.Log.Info("protoKeys:" + Keys[i]);
            }
            // Only the first reply per source is kept; a duplicate leaves the stored args
            // unchanged.
            if (!GameEntry.Data.BattleProtos.ContainsKey(EventId.ChooseSkill.ToString() + GameEntry.Data.ChooseSkillData.SourceId.ToString()))
            {
                GameEntry.Data.BattleProtos.Add(EventId.ChooseSkill.ToString() + GameEntry.Data.ChooseSkillData.SourceId.ToString(), new CommonEventArgs(EventType.BattleSkillChoosed, res.skillId));               
            }
        }
    }
}
