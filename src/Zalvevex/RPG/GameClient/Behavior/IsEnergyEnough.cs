/*
 * A behavior-tree condition that decides whether a character may use the skill in one slot.
 * OnStart resolves the character, writes the chosen skill's cost into the shared EnergyRequire,
 * records the skill id on the character and caches its cooldown. OnUpdate fails unless this task's
 * slot is the chosen one and passes slot 1 outright. Otherwise it checks that the cooldown is zero
 * and that the right crystal pool covers the cost.
 */
using GameFramework;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using UnityGameFramework.Runtime;
using UnityEngine;

namespace Zalvevex.RPG.GameClient.Behavior
{
    public class IsEnergyEnough : BehaviorDesigner.Runtime.Tasks.Conditional
	{
		public SharedInt EntityId;
		public SharedInt EnergyRequire;
		public SharedInt ChosenSkillIndex;
		private ProcedureBattleUseSkill m_Procedure;
		public SharedBool isForceAttack;
		/// <summary>
		/// Slot this task instance answers for, compared with the shared ChosenSkillIndex on every
		/// update.
		/// </summary>
		public int myIndex;//带看是否有对应的Index，没有就return Faliur

		private CharacterInBattle m_Character;
		/// <summary>
		/// Cooldown cached by OnStart; it keeps its previous value when OnStart skips the lookup or
		/// finds no matching skill.
		/// </summary>
		private int CDRequire;

		public IsEnergyEnough()
		{
		}

		public override void OnStart()
		{
			m_Procedure = GameEntry.Procedure.GetProcedure<ProcedureBattleUseSkill>();
			// Precondition: the entity's logic must be a CharacterInBattle, because the cast
			// yields null otherwise and every later member access dereferences it.
			m_Character = GameEntry.Entity.GetEntity(EntityId.Value).Logic as CharacterInBattle;
			if (!m_Character.isAttachAction)
			{
				UnityEngine.Debug.Log("55555555555555555555:" + ChosenSkillIndex.Value);

				SkillModel skillModel=GameEntry.Model.getModel<SkillModel>("Skill", m_Character.getSkillId(ChosenSkillIndex.Value));
				EnergyRequire.Value = skillModel.getCost();//技能消耗；

				var skillId = m_Character.getSkillId(ChosenSkillIndex.Value);//技能id；
				m_Character.currentUseSkillId = skillId;

				// Takes the cooldown of the first skill data entry whose Tid matches the chosen
				// skill id.
				foreach (var skill in m_Character.skilldatas)
				{
					if (skillId == skill.Tid)
					{
						CDRequire = skill.CD;
						break;
					}
				}
			}
		}

		public override TaskStatus OnUpdate()
		{
            // Both branches reject a mismatched slot, so a task only proceeds when it owns the
            // chosen slot.
            if (!m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
            {
                if (myIndex != ChosenSkillIndex.Value)
                {
                    UnityEngine.Debug.Log("qqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqq  " + myIndex + "ChosenSkillIndex.Value:" + ChosenSkillIndex.Value);
                    return BehaviorDesigner.Runtime.Tasks.TaskStatus.Failure;
                }
            }
            else
            {
                if (myIndex != ChosenSkillIndex.Value)
                {
                    UnityEngine.Debug.Log("wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww");
                    return BehaviorDesigner.Runtime.Tasks.TaskStatus.Failure;
                }
            }
            

			if (myIndex == 1)//平A
			{
				return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
			}

			if (isForceAttack.Value)
			{
				return TaskStatus.Failure; //强制攻击下，使用技能，技能条件不满足，showaction中无动作；

            }
			// Auto mode without skill use fails here, and for the user's own character it also
			// resets the chosen slot to 1.
			if (m_Character.IsAuto&&!m_Character.UseSkill)
			{
                if (m_Character.aiplayer.Equals(GameEntry.Data.BattleData.UserId))
                {
                    ChosenSkillIndex.Value = 1;
                }
                return TaskStatus.Failure;
			}

			// Friend-group entities are measured against the shared SelfCrystal pool.
			if (GameEntry.Entity.GetEntity(EntityId.Value).EntityGroup.Equals(GameEntry.Entity.GetEntityGroup("Friend")))
			{
				// For example, a cost of 3 with SelfCrystal at 2, or any nonzero cooldown, falls
				// through to Failure.
				if (CDRequire == 0 && GameEntry.Data.BattleData.SelfCrystal >= EnergyRequire.Value)
				{
					return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
				}
                UnityEngine.Debug.Log("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF:  "+CDRequire+"  "+ EnergyRequire.Value+"   "+ GameEntry.Data.BattleData.SelfCrystal);
				return BehaviorDesigner.Runtime.Tasks.TaskStatus.Failure;
			}
			else
			{
                if (GameEntry.Data.BattleData.BattleType == 5)//1009训练关需要额外判定；
                {
                    if (CDRequire == 0 && GameEntry.Data.BattleData.oppoCrystal>= EnergyRequire.Value)
                    {
                        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
                    }
                    else
                    {
                        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Failure;
                    }
                }
                else
                {
                    // In other battle types the enemy pays from its own Crystal.
                    if (CDRequire == 0 && m_Character.Crystal >= EnergyRequire.Value)
                    {
                        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
                    }
                    else
                    {
                        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Failure;
                    }
                }
			}
		}
	}
}
