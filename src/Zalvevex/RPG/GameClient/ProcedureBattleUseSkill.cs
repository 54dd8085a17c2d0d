using System.Collections.Generic;
using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Plays a stage's turns. The hero whose turn it is runs its AI; the server's turn starts and
    /// ends are taken in sequence order from BASProtos and BAEProtos into the battle data before
    /// the fighters' tasks read them; once the acting hero has used its skill its end goes to the
    /// server ("battle.action.end"), and the end's reply names the next hero. When one side has
    /// no one standing the stage is over: the phase's next stage (ProcedureChangeStage), or the
    /// end of the battle ("battle.end.phase") and back to the city.
    /// </summary>
    public class ProcedureBattleUseSkill : ProcedureBase
    {
        private IFsm<IProcedureManager> m_Owner;

        /// <summary>
        /// The hero whose turn it is.
        /// </summary>
        private int m_ActionHero;

        private bool m_ActionEndSent;

        /// <summary>
        /// Whether the player, prompted for a skill, has picked one for the hero to use when its
        /// choosing task runs again.
        /// </summary>
        public bool isReChooseSkill { get; set; }

        /// <summary>
        /// The slot (1 to 4) the player picked.
        /// </summary>
        public int reChooseSkillIndex { get; set; }

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            m_Owner = procedureOwner;
            isReChooseSkill = false;
            // Subscribed before any fighter's task, so the data is in place when the task's own
            // handler reads it.
            GameEntry.Event.Subscribe(EventId.ActionStart, OnActionStart);
            GameEntry.Event.Subscribe(EventId.ActionEndResponse, OnActionEndResponse);
            GameEntry.Event.Subscribe(EventId.UseSkillComplete, OnUseSkillComplete);
            GameEntry.Event.Subscribe(EventId.EndBattleResponse, OnEndBattleResponse);

            StartAction(procedureOwner.GetData<VarInt>("NextActionHero").Value);
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ActionStart, OnActionStart);
            GameEntry.Event.Unsubscribe(EventId.ActionEndResponse, OnActionEndResponse);
            GameEntry.Event.Unsubscribe(EventId.UseSkillComplete, OnUseSkillComplete);
            GameEntry.Event.Unsubscribe(EventId.EndBattleResponse, OnEndBattleResponse);
            base.OnLeave(procedureOwner, isShutdown);
        }

        private static CharacterInBattle GetCharacter(int entityId)
        {
            Entity entity = GameEntry.Entity.GetEntity(entityId);
            return entity == null ? null : entity.Logic as CharacterInBattle;
        }

        private void StartAction(int entityId)
        {
            m_ActionHero = entityId;
            m_ActionEndSent = false;
            CharacterInBattle character = GetCharacter(entityId);
            if (character != null)
            {
                character.isSendActionStart = false;
                character.StartAI();
            }
        }

        private void OnActionStart(object sender, GameEventArgs e)
        {
            int sequence = ((CommonEventArgs)e).intData;
            SCBattleActionStartV2 res;
            if (!GameEntry.Data.BASProtos.TryGetValue(sequence, out res))
            {
                return;
            }

            GameEntry.Data.BASProtos.Remove(sequence);
            GameEntry.Data.BattleProtosRequest.Remove("battle.action.start" + res.Source);
            GameEntry.Data.ActionStartData.Update(res);
            if (res.battleInfo != null)
            {
                GameEntry.Data.BattleData.Update(res.battleInfo);
            }
        }

        private void OnUseSkillComplete(object sender, GameEventArgs e)
        {
            UseSkillCompleteEventArgs ne = (UseSkillCompleteEventArgs)e;
            if (ne.EntityId != m_ActionHero || m_ActionEndSent)
            {
                return;
            }

            m_ActionEndSent = true;
            string key = "battle.action.end" + ne.EntityId;
            if (GameEntry.Data.BattleProtosRequest.ContainsKey(key))
            {
                // The hero's task has sent it already.
                return;
            }

            CSBattleActionEnd data = new CSBattleActionEnd();
            data.SkillId = ne.SkillActionId;
            data.Source = ne.EntityId;
            CharacterInBattle character = GetCharacter(ne.EntityId);
            if (character != null && character.aiplayer == GameEntry.Data.BattleData.UserId)
            {
                GameEntry.Network.Send("battle.action.end", data);
            }

            GameEntry.Data.BattleProtosRequest.Add(key, data);
        }

        private void OnActionEndResponse(object sender, GameEventArgs e)
        {
            int sequence = ((CommonEventArgs)e).intData;
            SCBattleActionEndV2 res;
            if (!GameEntry.Data.BAEProtos.TryGetValue(sequence, out res))
            {
                return;
            }

            GameEntry.Data.BAEProtos.Remove(sequence);
            GameEntry.Data.BattleProtosRequest.Remove("battle.action.end" + res.Source);
            BattleData battleData = GameEntry.Data.BattleData;
            if (res.battleInfo != null)
            {
                battleData.Update(res.battleInfo);
            }

            m_ActionEndSent = true;
            // A hero whose task jumped to its end waits for this.
            GameEntry.Event.Fire(EventId.ActionEnd, new CommonEventArgs((int)EventId.ActionEnd, res.Source));

            foreach (BattleHero hero in battleData.SelfHeros)
            {
                UpdateCharacter(hero.Pos, hero);
            }

            foreach (BattleHero hero in battleData.BattleHeros)
            {
                UpdateCharacter(hero.Pos + 10, hero);
            }

            if (!HasStanding(battleData.BattleHeros))
            {
                EndStage(true);
            }
            else if (!HasStanding(battleData.SelfHeros))
            {
                EndStage(false);
            }
            else if (res.battleInfo != null)
            {
                StartAction(res.battleInfo.nextActHero);
            }
        }

        /// <summary>
        /// Takes the server's state of a shown fighter; one with no hit points left dies.
        /// </summary>
        private static void UpdateCharacter(int entityId, BattleHero hero)
        {
            CharacterInBattle character = GetCharacter(entityId);
            if (character == null)
            {
                return;
            }

            character.UpdateData(hero);
            if (character.HP <= 0)
            {
                character.Die();
            }
        }

        private static bool HasStanding(List<BattleHero> heros)
        {
            foreach (BattleHero hero in heros)
            {
                if (hero.Hp > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A won stage leads to the phase's next stage while it has one; otherwise the battle's
        /// result goes to the server.
        /// </summary>
        private void EndStage(bool win)
        {
            string[] texts = m_Owner.GetData("ChapterData").ToString().Split(',');
            int chapterId = int.Parse(texts[0]);
            int phaseId = int.Parse(texts[1]);
            int currentStage = m_Owner.GetData<VarInt>("CurrentStageId").Value;
            PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("phase", phaseId);
            if (win && currentStage < phaseModel.getScene().Count)
            {
                ChangeState<ProcedureChangeStage>(m_Owner);
                return;
            }

            CSEndChapterBattle data = new CSEndChapterBattle();
            data.ChapterId = chapterId;
            data.PhaseId = phaseId;
            data.TeamId = 1;
            data.result = win;
            GameEntry.Network.Send("battle.end.phase", data);
        }

        /// <summary>
        /// The battle is over: its fighters leave and the game goes back to the city.
        /// </summary>
        private void OnEndBattleResponse(object sender, GameEventArgs e)
        {
            BattleData battleData = GameEntry.Data.BattleData;
            foreach (int entityId in battleData.OnPos)
            {
                CharacterInBattle character = GetCharacter(entityId);
                if (character != null)
                {
                    character.RemoveCharacter();
                }
            }

            battleData.OnPos.Clear();
            GameEntry.Data.BattleProtos.Clear();
            GameEntry.Data.BattleProtosRequest.Clear();
            ChangeState<ProcedureMain>(m_Owner);
        }
    }
}
