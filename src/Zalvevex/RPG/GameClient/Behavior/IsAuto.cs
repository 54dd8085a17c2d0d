/*
 * Behavior-tree condition that runs one battle turn for the character whose entity id is EntityId.
 * OnStart picks a skill slot, subscribes to battle events and sends or records the action-start
 * message. The event handlers apply the server's start and end results to every character on the
 * field and set flags. OnUpdate replays buffered messages for this entity, turns those flags into
 * Running, Success or Failure, and requests the skill choice once the start result is in. The
 * private flags and the blackboard variables ChosenSkillIndex and isJumpToEnd carry the state
 * between these steps, and OnEnd drops the subscriptions.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using System;

namespace Zalvevex.RPG.GameClient.Behavior
{
    /// <summary>
    /// Returns Success at once for an attached action, or once a skill choice for the turn is
    /// settled. Returns Failure after a jump-to-end turn has received its end result and any death
    /// animation has finished. Returns Running while waiting.
    /// </summary>
    public class IsAuto : Conditional
    {
        /// <summary>
        /// Battle entity id, also used as the seat. Ids up to 10 are treated as the local side when
        /// choosing the crystal pool, and the id is appended to every message key, such as
        /// "battle.action.start7".
        /// </summary>
        public SharedInt EntityId;
        /// <summary>
        /// Order of the chosen skill, shared with the rest of the tree. 1 is the fallback when
        /// nothing else qualifies or attacking is forced.
        /// </summary>
        public SharedInt ChosenSkillIndex;
        private CharacterInBattle m_Character;
        /// <summary>
        /// Set when the skill was picked outside the automatic path (re-choose, UseSkill or
        /// ChooseSkill event). It lets a non-auto character leave Running in OnUpdate.
        /// </summary>
        private bool m_ManualChooseSkill = false;
        private CSBattleActionStart startData;
        /// <summary>
        /// When true, OnStart forces slot 1 and switches the character to auto.
        /// </summary>
        public SharedBool isForceAttack;
        /// <summary>
        /// Skips to the end of the turn. Set from outside or by onActionStart when this character
        /// dies, and cleared by OnUpdate when it returns Failure.
        /// </summary>
        public SharedBool isJumpToEnd;
        private ProcedureBattleUseSkill m_procedure;
        /// <summary>
        /// Set by onActionEnd. OnUpdate holds a jumping turn at Running until it is true.
        /// </summary>
        private bool isJumpFailure = false;
        private bool isStartOver = false;
        /// <summary>
        /// Stops battle.action.end from being sent twice in one turn. Each of the three places that
        /// send it sets this flag.
        /// </summary>
        private bool isSendEnd = false;
        private bool isEndOver = false;
        private bool isSkillChooseOver = false;
        /// <summary>
        /// Set only when this character's own target damage in the start result left its HP at zero
        /// or less. It makes OnUpdate wait for the hurt and die animations.
        /// </summary>
        private bool isHurtToDie = false;
        /// <summary>
        /// Makes OnUpdate call requestChooseSkillIndex once per turn.
        /// </summary>
        private bool isSkillChooseStart = false;
        /// <summary>
        /// Set by the LeaderChooseTarget event. A character run by another player succeeds only
        /// after it is set.
        /// </summary>
        private bool isLeaderChooseEnd = false;
        public IsAuto()
        {
        }

        /// <summary>
        /// Flags are reset first so nothing carries over from an earlier run of this task.
        /// </summary>
        public override void OnStart()
        {
            isStartOver = false;
            isSendEnd = false;
            isHurtToDie = false;
            isEndOver = false;
            isJumpFailure = false;
            isSkillChooseOver = false;
            isSkillChooseStart = false;
            isLeaderChooseEnd = false;
            m_procedure = GameEntry.Procedure.GetProcedure<ProcedureBattleUseSkill>();
            
			// The entity must exist and its logic must be a CharacterInBattle, because every later
			// step reads m_Character.
			m_Character = GameEntry.Entity.GetEntity(EntityId.Value).Logic as CharacterInBattle;
            m_ManualChooseSkill = false;
			// Attached actions skip skill choice and messaging, and OnUpdate then succeeds at
			// once.
			if (!m_Character.isAttachAction)
			{
				int skillIndex = 1;
				// Only entries with a non-zero Tid, Order up to 3 and Level above 0 are checked.
				// Later qualifying entries overwrite earlier ones, so the last one in list order
				// wins. Example: entries with Order 2 and then 3 both qualify, giving skillIndex
				// 3.
				for (int i = 0, len = m_Character.skilldatas.Count; i < len; i++)
				{
					if (m_Character.skilldatas[i].Tid != 0 && m_Character.skilldatas[i].Order <= 3 && m_Character.skilldatas[i].Level > 0)
					{
						SkillModel skill = GameEntry.Model.getModel<SkillModel>("Skill", m_Character.getSkillId(m_Character.skilldatas[i].Order));
						int cost = skill.getCost();
						// The status string is split on '|'. Any entry containing the text "1014"
						// sends the skill through the seat check below.
						string[] effect = skill.getStatus().Split('|');
						int summonFlag = 0;
						for (int j = 0; j < effect.Length; j++)
						{
							if (effect[j].Contains("1014"))
							{
								summonFlag = 1;
								// Friend-group casters check seats 1–6 and others check seats
								// 11–16. summonFlag becomes 2 if any seat listed in OnPos has no
								// entity.
								if (GameEntry.Entity.GetEntity(EntityId.Value).EntityGroup.Equals(GameEntry.Entity.GetEntityGroup("Friend")))
								{
									for (int k = 1; k < 7; k++)
									{
										if (GameEntry.Data.BattleData.OnPos.Contains(k))
										{
											if (!GameEntry.Entity.HasEntity(k))
											{
												summonFlag = 2;
											}
										}
									}
								}
								else
								{
									for (int k = 11; k < 17; k++)
									{
										if (GameEntry.Data.BattleData.OnPos.Contains(k))
										{
											if (!GameEntry.Entity.HasEntity(k))
											{
												summonFlag = 2;
											}
										}
									}
								}
							}
						}
						// Flag 1 means a "1014" entry was found but no listed seat on this side
						// was empty, so the skill is not considered.
						if (summonFlag == 1)
						{
							continue;
						}
						// The local side (id up to 10) pays from SelfCrystal. The other side pays
						// from oppoCrystal when BattleType is 5, otherwise from the character's
						// own Crystal. The skill also needs CD 0 and getPassive() equal to 1.
						if (EntityId.Value <= 10)
						{
							if (cost <= GameEntry.Data.BattleData.SelfCrystal && m_Character.skilldatas[i].CD == 0 && skill.getPassive() == 1)
							{
								skillIndex = m_Character.skilldatas[i].Order;
							}
						}
						else
						{
							if (GameEntry.Data.BattleData.BattleType == 5)
							{
								if (cost <= GameEntry.Data.BattleData.oppoCrystal && m_Character.skilldatas[i].CD == 0 && skill.getPassive() == 1)
								{
									skillIndex = m_Character.skilldatas[i].Order;
								}
							}
							else
							{
								if (cost <= m_Character.Crystal && m_Character.skilldatas[i].CD == 0 && skill.getPassive() == 1)
								{
									skillIndex = m_Character.skilldatas[i].Order;
								}
							}
						}
					}
				}
				// These overrides run in order, so force-attack, silence or chaos win over the
				// UseSkill check: any of them ends at 1.
				if (!m_Character.UseSkill)
				{
					skillIndex = 1;
				}
				ChosenSkillIndex.Value = skillIndex;
				if (isForceAttack.Value || m_Character.BeSilented || m_Character.InChaos)
				{
					ChosenSkillIndex.Value = 1;
				}
				// Handlers live until OnEnd, and onActionStart and onActionEnd also unsubscribe
				// themselves after one call.
				GameEntry.Event.Subscribe(EventId.UseSkill, onUseSkill);
				GameEntry.Event.Subscribe(EventId.ActionStart, onActionStart);
				GameEntry.Event.Subscribe(EventId.ChooseSkill, onChooseSkillOver);
				GameEntry.Event.Subscribe(EventId.LeaderChooseTarget, onLeaderChooseTarget);

				m_Character.startReAction = false;
				startData = new CSBattleActionStart();
				startData.SkillId = 0;
				startData.Source = EntityId.Value;
				// Only the client whose UserId matches aiplayer sends, and only once per character
				// through isSendActionStart. Every client records the request under the name plus
				// entity id, keeping the first entry if one exists.
				if (!m_Character.isSendActionStart)
				{
					if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
					{
						GameEntry.Network.Send("battle.action.start", startData);
						m_Character.isSendActionStart = true;
					}
				}
				if (!GameEntry.Data.BattleProtosRequest.ContainsKey("battle.action.start" + EntityId.Value.ToString()))
				{
					GameEntry.Data.BattleProtosRequest.Add("battle.action.start" + EntityId.Value.ToString(), startData);
				}

				// Force-attack or jump-to-end sends this character down the auto path of OnUpdate.
				if (isForceAttack.Value || isJumpToEnd.Value)
				{
					m_Character.IsAuto = true;
				}
				if (isJumpToEnd.Value && !isSendEnd)
				{				
					// Unsubscribing before subscribing keeps onActionEnd from being registered
					// twice.
					GameEntry.Event.Unsubscribe(EventId.ActionEnd, onActionEnd);
					GameEntry.Event.Subscribe(EventId.ActionEnd, onActionEnd);				
					GameFramework.Log.Info("<color=#ffff00ff>JUMP TO END</color>");
					CSBattleActionEnd data = new CSBattleActionEnd();
					data.SkillId = 0;
					data.Source = EntityId.Value;
					if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
					{
						GameFramework.Log.Info("<color=#f124f3ff>MSG_BATTLE_ACTION_END at isauto:[{0}]</color>", EntityId.Value);
						GameEntry.Network.Send("battle.action.end", data);
					}
					if (!GameEntry.Data.BattleProtosRequest.ContainsKey("battle.action.end" + EntityId.Value.ToString()))
					{
						GameEntry.Data.BattleProtosRequest.Add("battle.action.end" + EntityId.Value.ToString(), data);
					}
					isSendEnd = true;
				}

				// SkillReady is announced only for a manual character that is not re-choosing.
				if (!m_Character.IsAuto && m_procedure.isReChooseSkill == false)
				{
					GameEntry.Event.Fire(EventId.SkillReady, new CommonEventArgs((int)EventId.SkillReady, EntityId.Value));
				}

				// A re-choose reuses the index saved on the procedure and marks the choice manual,
				// so OnUpdate sends it.
				if (m_procedure.isReChooseSkill == true)
				{
					m_ManualChooseSkill = true;
					isSkillChooseStart = false;
					ChosenSkillIndex.Value = m_procedure.reChooseSkillIndex;
				}
			}
			else
			{
				// Controlled or chaotic characters drop the attached action and restart their AI.
				if (m_Character.BeControlled || m_Character.InChaos)
				{
					m_Character.isAttachAction = false;
					m_Character.StopAI();
					m_Character.StartAI();
				}
			}
        }

        /// <summary>
        /// Picks the last list position whose Id is not "0", whose cost is affordable and whose CD
        /// is 0. Unlike OnStart, it uses position plus one rather than Order, skips the passive,
        /// level and "1014" checks, and has no BattleType 5 branch. Example: if positions 0 and 2
        /// qualify, it returns 3.
        /// </summary>
        private int GetPrioritySkillIndex()
        {
            int skillIndex = 1;
            for (int i = 0, len = m_Character.skilldatas.Count; i < len; i++)
            {
                if (!m_Character.skilldatas[i].Id.Equals("0"))
                {
                    SkillModel skill = GameEntry.Model.getModel<SkillModel>("Skill", m_Character.getSkillId(i + 1));
                    int cost = skill.getCost();
                    if (EntityId.Value <= 10)
                    {
                        if (cost <= GameEntry.Data.BattleData.SelfCrystal && m_Character.skilldatas[i].CD == 0)
                        {
                            skillIndex = i + 1;
                        }
                    }
                    else
                    {
                        if (cost <= m_Character.Crystal && m_Character.skilldatas[i].CD == 0)
                        {
                            skillIndex = i + 1;
                        }
                    }
                }
            }
            return skillIndex;
        }

        /// <summary>
        /// Buffered messages are replayed first so their handlers can set flags before the status
        /// checks below read them.
        /// </summary>
        public override TaskStatus OnUpdate()
        {
            if (m_Character.isAttachAction)
            {
                return TaskStatus.Success;
            }

            // Messages that arrived before handlers existed are stored under the EventId name plus
            // entity id, such as "ActionStart12". Each is fired and then removed, so it is handled
            // once.
            if (GameEntry.Data.BattleProtos.ContainsKey((EventId.ActionStart).ToString() + EntityId.Value.ToString()))
            {
                GameEntry.Event.Fire(EventId.ActionStart, GameEntry.Data.BattleProtos[(EventId.ActionStart).ToString() + EntityId.Value.ToString()]);
                GameEntry.Data.BattleProtos.Remove((EventId.ActionStart).ToString() + EntityId.Value.ToString());
                GameFramework.Log.Info("<color=#f124f3ff>ActionStart COMSUME [{0}]</color>", EntityId.Value);
            }

            // The buffered ActionEnd is replayed only during a jump, the case in which onActionEnd
            // is subscribed.
            if (isJumpToEnd.Value)
            {
                if (GameEntry.Data.BattleProtos.ContainsKey((EventId.ActionEnd).ToString() + EntityId.Value.ToString()))
                {
                    GameEntry.Event.Fire(EventId.ActionEnd, GameEntry.Data.BattleProtos[(EventId.ActionEnd).ToString() + EntityId.Value.ToString()]);
                    GameEntry.Data.BattleProtos.Remove((EventId.ActionEnd).ToString() + EntityId.Value.ToString());
                    GameFramework.Log.Info("<color=#f124f3ff>ActionEnd COMSUME[{0}]</color>", EntityId.Value);
                }
            }
            if (GameEntry.Data.BattleProtos.ContainsKey((EventId.ChooseSkill).ToString() + EntityId.Value.ToString()))
            {
                GameEntry.Event.Fire(EventId.ChooseSkill, GameEntry.Data.BattleProtos[(EventId.ChooseSkill).ToString() + EntityId.Value.ToString()]);
                GameEntry.Data.BattleProtos.Remove((EventId.ChooseSkill).ToString() + EntityId.Value.ToString());
                GameFramework.Log.Info("<color=#f124f3ff>ChooseSkill COMSUME[{0}]</color>", EntityId.Value);
            }
            // For a character run by another player, a stored ChooseTarget entry raises
            // LeaderChooseTarget. This branch leaves the entry in place, so the event is raised on
            // each update while it stays stored.
            if (!m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
            {
                if (GameEntry.Data.BattleProtos.ContainsKey((EventId.ChooseTarget).ToString() + EntityId.Value.ToString()))
                {
                    GameEntry.Event.Fire(EventId.LeaderChooseTarget, new CommonEventArgs(EventType.ChangeCamera, 1));
                }

            }

            // On the auto path, a jump waits for onActionEnd, and otherwise the turn waits for
            // onActionStart before choosing.
            if (m_Character.IsAuto )
            {
                if (isJumpToEnd.Value)
                {
                    if (isJumpFailure)
                    {
                        if (isHurtToDie)
                        {
                            // Waits while hurt plays, while die is below normalized time 1, or
                            // while isDieing is set. isDieing is cleared only after waitFlag is
                            // computed, so a finished die clip costs one more Running update
                            // before Failure.
                            bool waitFlag = false;
                            if (m_Character.IsPlaying("hurt"))
                            {
                                waitFlag = true;
                            }
                            else if (m_Character.IsPlaying("die") && (m_Character.CurrentNormalizedTime < 1.0f))
                            {
                                waitFlag = true;
                            }
                            else if (m_Character.isDieing)
                            {
                                waitFlag = true;
                            }
                            if (m_Character.IsPlaying("die") && (m_Character.CurrentNormalizedTime >= 1.0f))
                            {
                                m_Character.isDieing = false;
                            }

                            if (waitFlag)
                            {
                                return TaskStatus.Running;
                            }
                            if (!waitFlag)
                            {
                                // Die runs only if HP is still zero or less. Clearing isJumpToEnd
                                // keeps the next run of the task from jumping.
                                if (m_Character.HP <= 0)
                                {
                                    m_Character.Die();
                                }
                                isJumpToEnd.Value = false;
                                return TaskStatus.Failure;
                            }
                        }
                        else
                        {
                            isJumpToEnd.Value = false;
                            return TaskStatus.Failure;
                        }
                    }
                    else
                    {
                        return TaskStatus.Running;
                    }
                }

                // isStartOver is set at the end of onActionStart.
                if (isStartOver)
                {
                    // The controlling client sends its choice once and succeeds when a ChooseSkill
                    // result maps back to a known skill. The other side only waits for
                    // LeaderChooseTarget.
                    if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
                    {
                        if (!isSkillChooseStart)
                        {
                            isSkillChooseStart = true;
                            requestChooseSkillIndex(m_Character.getSkillId(ChosenSkillIndex.Value));
                        }
                    }
                    else
                    {
                        if (!isLeaderChooseEnd)
                        {
                            return TaskStatus.Running;
                        }
                        return TaskStatus.Success;
                    }

                    if (isSkillChooseOver)
                   {
                       return TaskStatus.Success;
                   }
                   return TaskStatus.Running;
                }else
                {
                    return TaskStatus.Running;
                }
               
            }
			// The manual path follows the same choice protocol but does not wait for isStartOver.
			// Without a manual choice it stays Running.
			if (m_ManualChooseSkill)
			{
				if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
				{
					if (!isSkillChooseStart)
					{
						isSkillChooseStart = true;
						requestChooseSkillIndex(m_Character.getSkillId(ChosenSkillIndex.Value));

					}
				}
				else
				{
					if (!isLeaderChooseEnd)
					{
						return TaskStatus.Running;
					}
					return TaskStatus.Success;
				}
				if (isSkillChooseOver)
				{
					return TaskStatus.Success;
				}
                return TaskStatus.Running;
            }
            else
            {
                return TaskStatus.Running;
            }
        }


        /// <summary>
        /// Sends the chosen skill id only from the controlling client. Every client records the
        /// request under "battle.choose.skill" plus entity id, keeping the first entry.
        /// </summary>
        private void requestChooseSkillIndex(int skillId)
        {
            CSChooseSkill data = new CSChooseSkill();
            data.skillId = skillId;
            data.source = EntityId.Value;
            if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
            {
                GameEntry.Network.Send("battle.choose.skill", data);
            }
            if (!GameEntry.Data.BattleProtosRequest.ContainsKey("battle.choose.skill" + EntityId.Value.ToString()))
            {
                GameEntry.Data.BattleProtosRequest.Add("battle.choose.skill" + EntityId.Value.ToString(), data);
            }
        }
        private void onLeaderChooseTarget(object sender, GameFramework.Event.GameEventArgs e)
        {
            isLeaderChooseEnd = true;
        }
        /// <summary>
        /// Maps the skill id in intData back to a slot Order by matching Tid, and the last match
        /// wins. With no match the index stays -1, nothing is set, and OnUpdate keeps returning
        /// Running.
        /// </summary>
        private void onChooseSkillOver(object sender, GameFramework.Event.GameEventArgs e)
        {
            CommonEventArgs arg = e as CommonEventArgs;
            int skillId = arg.intData;
            ChooseSkillData data = GameEntry.Data.ChooseSkillData;
            int skillIndex=-1;
            for (int i = 0, len = m_Character.skilldatas.Count; i < len; i++)
            {
                if (skillId == m_Character.skilldatas[i].Tid)
                {
                    skillIndex = m_Character.skilldatas[i].Order;
                }
            }
            GameFramework.Log.Info("<color=#f124f3ff>ChooseSkill COMSUME[{0}]    index:{1}    skill iD{2}</color>", EntityId.Value,skillIndex,skillId);
            if (skillIndex != -1)
            {
                ChosenSkillIndex.Value = skillIndex;
                GameFramework.Log.Info("<color=#f124f3ff>ChooseSkill COMSUME[{0}]    index:{1}    skill iD{2}</color>", EntityId.Value, skillIndex, skillId);
                isSkillChooseOver = true;
                m_ManualChooseSkill = true;
            }
        }
        /// <summary>
        /// Reads the start result from GameEntry.Data.ActionStartData, not from the event args.
        /// Unsubscribing first makes it fire once per OnStart.
        /// </summary>
        private void onActionStart(object sender, GameFramework.Event.GameEventArgs e)
        {
            GameEntry.Event.Unsubscribe(EventId.ActionStart, onActionStart);
            ActionStartData data = GameEntry.Data.ActionStartData;
            for (int i = 0; i < data.Resumes.Count; i++)
            {
                // Resumes and Targets damage their target only while it exists. Zero main damage
                // is skipped, and each AttachDamage entry is applied as non-critical.
                if (data.Resumes[i].Damage != 0 && GameEntry.Entity.HasEntity(data.Resumes[i].Target))
                {
                    CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Resumes[i].Target).Logic as CharacterInBattle;
                    CharacterInBattleTarget.Damage(data.Resumes[i].Damage, data.Resumes[i].IsCritical, 0,1);
                }
                if (data.Resumes[i].AttachDamage.Count > 0)
                {
                    for (int j = 0; j < data.Resumes[i].AttachDamage.Count; j++)
                    {
                        if (GameEntry.Entity.HasEntity(data.Resumes[i].Target))
                        {
                            CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Resumes[i].Target).Logic as CharacterInBattle;
                            CharacterInBattleTarget.Damage(data.Resumes[i].AttachDamage[j].Damage, false, 0,1);
                        }
                    }
                }
                if (data.Resumes[i].Target != 7 && data.Resumes[i].Target != 17 && GameEntry.Entity.HasEntity(data.Resumes[i].Target))
                {
                    int count = 0;
                    CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Resumes[i].Target).Logic as CharacterInBattle;
                    for (int j = 0; j < data.Resumes[i].Buffs.Count; j++)
                    {                        
                        count++;
                    }
                }
            }
            for (int i = 0; i < data.Targets.Count; i++)
            {
                if (data.Targets[i].Damage != 0 && GameEntry.Entity.HasEntity(data.Targets[i].Target))
                {
                    CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Targets[i].Target).Logic as CharacterInBattle;
                    CharacterInBattleTarget.Damage(data.Targets[i].Damage, data.Targets[i].IsCritical,0,1);
                    // If this character is a target and its HP read after Damage is zero or less,
                    // the turn switches to jump-to-end and sends the end message once, as OnStart
                    // does.
                    if (data.Targets[i].Target == EntityId.Value && CharacterInBattleTarget.HP <= 0 && !isSendEnd)
                    {
                        isJumpToEnd.SetValue(true);
                        isHurtToDie = true;
                        GameEntry.Event.Unsubscribe(EventId.ActionEnd, onActionEnd);
                        GameEntry.Event.Subscribe(EventId.ActionEnd, onActionEnd);
                        GameFramework.Log.Info("<color=#ffff00ff>JUMP TO END</color>");
                        CSBattleActionEnd d = new CSBattleActionEnd();
                        d.SkillId = 0;
                        d.Source = EntityId.Value;
                        if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
                        {
                            GameEntry.Network.Send("battle.action.end", d);
                        }
                        if (!GameEntry.Data.BattleProtosRequest.ContainsKey("battle.action.end" + EntityId.Value.ToString()))
                        {
                            GameEntry.Data.BattleProtosRequest.Add("battle.action.end" + EntityId.Value.ToString(), d);
                        }
                        isSendEnd = true;
                    }
                }
                if (data.Targets[i].AttachDamage.Count > 0)
                {
                    for (int j = 0; j < data.Targets[i].AttachDamage.Count; j++)
                    {
                        if (GameEntry.Entity.HasEntity(data.Targets[i].Target))
                        {
                            CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Targets[i].Target).Logic as CharacterInBattle;
                            CharacterInBattleTarget.Damage(data.Targets[i].AttachDamage[j].Damage, false,0,1);
                        }
                    }
                }
                if (data.Targets[i].Target != 7 && data.Targets[i].Target != 17 && GameEntry.Entity.HasEntity(data.Targets[i].Target))
                {
                    int count = 0;
                    CharacterInBattle CharacterInBattleTarget = GameEntry.Entity.GetEntity(data.Targets[i].Target).Logic as CharacterInBattle;
                    for (int j = 0; j < data.Targets[i].Buffs.Count; j++)
                    {
                        count++;
                    }
                }

            }
            // The hero lists resync HP and buff icons. Own heroes use Pos as the entity id and the
            // other side uses Pos + 10 (Pos 3 gives entity 13).
            var myHeros = GameEntry.Data.ActionStartData.MyHeros;
            var otherHeros = GameEntry.Data.ActionStartData.BattleHeros;
            for (int i = 0; i < myHeros.Count; i++)
            {
                if (GameEntry.Entity.HasEntity(myHeros[i].Pos))
                {
                    CharacterInBattle charTarget = GameEntry.Entity.GetEntity(myHeros[i].Pos).Logic as CharacterInBattle;
                    charTarget.RefreshHp(myHeros[i].Hp);
                    int count = 0;
                    var buffDict = charTarget.BuffManager.GetAllBuffs();
                    // Walks a copy of the buff keys, so removing icons below cannot change the
                    // sequence this loop visits.
                    var buffList = new System.Collections.Generic.List<int>(buffDict.Keys);
                    for (int j = 0; j < buffList.Count; j++)
                    {
                        int buffFlag = 0;
                        for (int k = 0; k < myHeros[i].Buffs.Count; k++)
                        {
                            if (myHeros[i].Buffs[k].BuffId == buffList[j])
                            {
                                buffFlag = 1;
                            }
                        }
                        // A buff shown on the character but missing from the hero entry is
                        // removed. If its decimal text contains 1090, 1070 or 1370 anywhere, the
                        // standby animation plays first.
                        if (buffFlag == 0)
                        {
                            if ((buffList[j].ToString().Contains("1090")) || (buffList[j].ToString().Contains("1070"))||(buffList[j].ToString().Contains("1370")))
                            {
                                charTarget.PlayAnim("standby");
                            }
                            charTarget.RemoveBuffImage(buffList[j]);
                        }
                    }
                    // Buffs already present are skipped, and count numbers only the newly added
                    // icons. With a server list A, B, C and B already present, A gets 0 and C gets
                    // 1.
                    for (int j = 0; j < myHeros[i].Buffs.Count; j++)
                    {
                        GameFramework.Log.Info("buff cnt:" + myHeros[i].Buffs.Count);
                        if (charTarget.BuffManager.HasBuff(myHeros[i].Buffs[j].BuffId))
                        {
                            continue;
                        }
						charTarget.AddBuffImage(myHeros[i].Buffs[j].BuffId, myHeros[i].Buffs[j].Owner, count);
                        count++;
                    }
                    // Own death from the hero list sends the end message if it was not yet sent.
                    // Unlike the Targets case, it leaves isJumpToEnd and isHurtToDie unchanged.
                    if (myHeros[i].Pos == EntityId.Value)
                    {
                        if (myHeros[i].Hp <= 0 && !isSendEnd)
                        {
                            GameEntry.Event.Unsubscribe(EventId.ActionEnd, onActionEnd);
                            GameEntry.Event.Subscribe(EventId.ActionEnd, onActionEnd);
                            GameFramework.Log.Info("<color=#ffff00ff>JUMP TO END</color>");
                            CSBattleActionEnd d = new CSBattleActionEnd();
                            d.SkillId = 0;
                            d.Source = EntityId.Value;
                            if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
                            {
                                GameEntry.Network.Send("battle.action.end", d);
                            }
                            if (!GameEntry.Data.BattleProtosRequest.ContainsKey("battle.action.end" + EntityId.Value.ToString()))
                            {
                                GameEntry.Data.BattleProtosRequest.Add("battle.action.end" + EntityId.Value.ToString(), d);
                            }
                            isSendEnd = true;
                        }
                    }
                }
            }
            for (int i = 0; i < otherHeros.Count; i++)
            {
                if (GameEntry.Entity.HasEntity(otherHeros[i].Pos + 10))
                {
                    CharacterInBattle charTarget = GameEntry.Entity.GetEntity(otherHeros[i].Pos + 10).Logic as CharacterInBattle;
                    charTarget.RefreshHp(otherHeros[i].Hp);
                    int count = 0;
                    var buffDict = charTarget.BuffManager.GetAllBuffs();
                    var buffList = new System.Collections.Generic.List<int>(buffDict.Keys);
                    for (int j = 0; j < buffList.Count; j++)
                    {
                        int buffFlag = 0;
                        for (int k = 0; k < otherHeros[i].Buffs.Count; k++)
                        {
                            if (otherHeros[i].Buffs[k].BuffId == buffList[j])
                            {
                                buffFlag = 1;
                            }
                        }
                        if (buffFlag == 0)
                        {
                            if ((buffList[j].ToString().Contains("1090")) || (buffList[j].ToString().Contains("1070"))||(buffList[j].ToString().Contains("1370")))
                            {
                                charTarget.PlayAnim("standby");
                            }
                            charTarget.RemoveBuffImage(buffList[j]);
                        }
                    }
                    for (int j = 0; j < otherHeros[i].Buffs.Count; j++)
                    {
                        GameFramework.Log.Info("buff cnt:" + otherHeros[i].Buffs.Count);
                        if (charTarget.BuffManager.HasBuff(otherHeros[i].Buffs[j].BuffId))
                        {
                            continue;
                        }
						charTarget.AddBuffImage(otherHeros[i].Buffs[j].BuffId, otherHeros[i].Buffs[j].Owner, count);
                        count++;
                    }
                }
            }
            // isStartOver is set last, so OnUpdate proceeds only after all damage and buff updates
            // are applied.
            GameEntry.UI.makeAtlas(1004);
            isStartOver = true;

        }
        /// <summary>
        /// Resyncs from BattleData.SelfHeros and BattleHeros using the same Pos and Pos + 10
        /// mapping and the same buff diff as onActionStart.
        /// </summary>
        private void onActionEnd(object sender, GameFramework.Event.GameEventArgs e)
        {
            GameFramework.Log.Info("<color=#ffff00ff>action end in Jump</color>");
            GameEntry.Event.Unsubscribe(EventId.ActionEnd, onActionEnd);
            int selfCrystal = GameEntry.Data.BattleData.SelfCrystal;
            int oppoCrystal = GameEntry.Data.BattleData.oppoCrystal;
            var myHeros = GameEntry.Data.BattleData.SelfHeros;
            var otherHeros = GameEntry.Data.BattleData.BattleHeros;
            for (int i = 0; i < myHeros.Count; i++)
            {
                if (GameEntry.Entity.HasEntity(myHeros[i].Pos))
                {
                    CharacterInBattle charTarget = GameEntry.Entity.GetEntity(myHeros[i].Pos).Logic as CharacterInBattle;
                    charTarget.RefreshHp(myHeros[i].Hp);
                    int count = 0;
                    var buffDict = charTarget.BuffManager.GetAllBuffs();
                    var buffList = new System.Collections.Generic.List<int>(buffDict.Keys);
                    for (int j = 0; j < buffList.Count; j++)
                    {
                        int buffFlag = 0;
                        for (int k = 0; k < myHeros[i].Buffs.Count; k++)
                        {
                            if (myHeros[i].Buffs[k].BuffId == buffList[j])
                            {
                                buffFlag = 1;
                            }
                        }
                        if (buffFlag == 0)
                        {
                            if ((buffList[j].ToString().Contains("1090")) || (buffList[j].ToString().Contains("1070"))||(buffList[j].ToString().Contains("1370")))
                            {
                                charTarget.PlayAnim("standby");
                            }
                            charTarget.RemoveBuffImage(buffList[j]);
                        }
                    }
                    for (int j = 0; j < myHeros[i].Buffs.Count; j++)
                    {
                        GameFramework.Log.Info("buff cnt:" + myHeros[i].Buffs.Count);
                        if (charTarget.BuffManager.HasBuff(myHeros[i].Buffs[j].BuffId))
                        {
                            continue;
                        }
						charTarget.AddBuffImage(myHeros[i].Buffs[j].BuffId, myHeros[i].Buffs[j].Owner, count);
                        count++;
                    }
                }
            }
            for (int i = 0; i < otherHeros.Count; i++)
            {
                if (GameEntry.Entity.HasEntity(otherHeros[i].Pos + 10))
                {
                    CharacterInBattle charTarget = GameEntry.Entity.GetEntity(otherHeros[i].Pos + 10).Logic as CharacterInBattle;
                    charTarget.RefreshHp(otherHeros[i].Hp);
                    int count = 0;
                    var buffDict = charTarget.BuffManager.GetAllBuffs();
                    var buffList = new System.Collections.Generic.List<int>(buffDict.Keys);
                    for (int j = 0; j < buffList.Count; j++)
                    {
                        int buffFlag = 0;
                        for (int k = 0; k < otherHeros[i].Buffs.Count; k++)
                        {
                            if (otherHeros[i].Buffs[k].BuffId == buffList[j])
                            {
                                buffFlag = 1;
                            }
                        }
                        if (buffFlag == 0)
                        {
                            
                            if ((buffList[j].ToString().Contains("1090")) || (buffList[j].ToString().Contains("1070"))||(buffList[j].ToString().Contains("1370")))
                            {
                                charTarget.PlayAnim("standby");
                            }
                            charTarget.RemoveBuffImage(buffList[j]);
                        }
                    }
                    for (int j = 0; j < otherHeros[i].Buffs.Count; j++)
                    {
                        GameFramework.Log.Info("buff cnt:" + otherHeros[i].Buffs.Count);
                        if (charTarget.BuffManager.HasBuff(otherHeros[i].Buffs[j].BuffId))
                        {
                            continue;
                        }
						charTarget.AddBuffImage(otherHeros[i].Buffs[j].BuffId, otherHeros[i].Buffs[j].Owner, count);
                        count++;
                    }
                }
            }
            // UseSkillComplete is fired with this entity and 0. Then isJumpFailure releases
            // OnUpdate's wait.
            GameEntry.Event.Fire(EventId.UseSkillComplete, new UseSkillCompleteEventArgs(EntityId.Value, 0));
            isJumpFailure = true;
            isEndOver = true;
            GameEntry.UI.makeAtlas(1004);
        }
        /// <summary>
        /// Removes every handler that OnStart added so a finished task stops reacting to later
        /// turns. onActionEnd is removed too, in case the task ends before the end message came;
        /// OnStart arms it again while the jump is still pending.
        /// </summary>
        public override void OnEnd()
        {
            GameEntry.Event.Unsubscribe(EventId.UseSkill, onUseSkill);
            GameEntry.Event.Unsubscribe(EventId.ActionStart, onActionStart);
            GameEntry.Event.Unsubscribe(EventId.ChooseSkill, onChooseSkillOver);
            GameEntry.Event.Unsubscribe(EventId.LeaderChooseTarget, onLeaderChooseTarget);
            GameEntry.Event.Unsubscribe(EventId.ActionEnd, onActionEnd);
        }
        /// <summary>
        /// Only a non-auto character takes arg.SkillId as its index. Either way the choice becomes
        /// manual, so OnUpdate sends it.
        /// </summary>
        private void onUseSkill(object sender, GameFramework.Event.GameEventArgs e)
        {
            UseSkillEventArgs arg = e as UseSkillEventArgs;
            if (!m_Character.IsAuto)
            {
                ChosenSkillIndex.Value = arg.SkillId;
            }
            m_ManualChooseSkill = true;
        }
    }
}
