using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using GameFramework.Event;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A fighter shown in battle (ShowBattleCharacterData, whose dataTabel is its BattleHero). Its
    /// entity id is its battle id: 1 to 6 on this side, 11 to 16 on the other. On its turn its
    /// behaviour tree (the AI named in its "monster" or "herocommon" row) runs; when the tree ends
    /// the fighter has used its skill (UseSkillComplete).
    /// </summary>
    public class CharacterInBattle : EntityLogic
    {
        /// <summary>
        /// How long a clip plays.
        /// </summary>
        private const float AnimationSeconds = 1f;

        private const string BehaviorPath = "Assets/Main/BahaviorTrees/";

        private ShowBattleCharacterData m_Data;
        private Animator m_Animator;
        private BehaviorTree m_BehaviorTree;
        private float m_AnimationTime;
        private AnimatorStateInfo m_AnimationState;
        private bool m_AIRunning;
        private bool m_Dead;

        public int EntityId { get; private set; }

        public int HP { get; private set; }

        public int MaxHp { get; private set; }

        /// <summary>
        /// The fighter's own crystal (an NPC's; a player's side shares BattleData.SelfCrystal).
        /// </summary>
        public int Crystal { get; set; }

        /// <summary>
        /// The user whose client runs this fighter's turns and sends its requests.
        /// </summary>
        public string aiplayer { get; private set; }

        /// <summary>
        /// Whether the fighter chooses its skill itself; otherwise the player picks (SkillReady,
        /// then UseSkill).
        /// </summary>
        public bool IsAuto { get; set; }

        /// <summary>
        /// Whether an automatic choice may use skills; cleared, it always attacks plainly.
        /// </summary>
        public bool UseSkill { get; set; }

        public List<SkillData> skilldatas { get; private set; }

        public BuffManager BuffManager { get; private set; }

        /// <summary>
        /// The skill chosen for the action being played.
        /// </summary>
        public int currentUseSkillId { get; set; }

        /// <summary>
        /// Whether the turn is an extra action given by another's skill.
        /// </summary>
        public bool isAttachAction { get; set; }

        /// <summary>
        /// Whether "battle.action.start" has gone out for the fighter's turn.
        /// </summary>
        public bool isSendActionStart { get; set; }

        public bool startReAction { get; set; }

        /// <summary>
        /// Set when the hit points reach 0, while the die animation plays.
        /// </summary>
        public bool isDieing { get; set; }

        /// <summary>
        /// Asleep, frozen, punished or hypnotised.
        /// </summary>
        public bool BeControlled
        {
            get
            {
                return HasState(BattleBuff.EnumStateSub.STATE_SLEEPING) || HasState(BattleBuff.EnumStateSub.STATE_FREEZING)
                    || HasState(BattleBuff.EnumStateSub.STATE_PUNISHING) || HasState(BattleBuff.EnumStateSub.STATE_HYPNOSIS);
            }
        }

        public bool BeSilented
        {
            get
            {
                return HasState(BattleBuff.EnumStateSub.STATE_SILEMCE);
            }
        }

        public bool InChaos
        {
            get
            {
                return HasState(BattleBuff.EnumStateSub.STATE_CHOATED);
            }
        }

        /// <summary>
        /// How far the current clip has played: 1 at its end.
        /// </summary>
        public float CurrentNormalizedTime
        {
            get
            {
                return m_AnimationTime / AnimationSeconds;
            }
        }

        protected internal override void OnShow(object userData)
        {
            base.OnShow(userData);
            m_Data = (ShowBattleCharacterData)userData;
            EntityId = m_Data.Id;
            IsAuto = m_Data.IsAuto;
            UseSkill = true;
            skilldatas = m_Data.Skills;
            BuffManager = new BuffManager(Entity);
            transform.position = m_Data.Position;
            m_Dead = false;
            m_Animator = GetComponent<Animator>() ?? gameObject.AddComponent<Animator>();
            PlayAnim("standby");

            BattleHero hero = m_Data.dataTabel as BattleHero;
            if (hero != null)
            {
                HP = hero.Hp;
                MaxHp = hero.MaxHp;
                Crystal = hero.Crystal;
                aiplayer = hero.AiPlayer;
                for (int i = 0; i < hero.Buffs.Count; i++)
                {
                    AddBuffImage(hero.Buffs[i].BuffId, hero.Buffs[i].Owner, i);
                }
            }

            GameEntry.Event.Subscribe(EventId.AiChange, OnAiChange);

            // The tree waits, switched off, until the fighter's turn.
            m_BehaviorTree = GetComponent<BehaviorTree>() ?? gameObject.AddComponent<BehaviorTree>();
            m_BehaviorTree.enabled = false;
            m_BehaviorTree.OnBehaviorEnd += OnAIEnd;
            string behavior = GetAIBehavior();
            if (!string.IsNullOrEmpty(behavior))
            {
                GameEntry.Resource.LoadAsset(BehaviorPath + behavior + ".asset", new GameFramework.Resource.LoadAssetCallbacks(OnLoadBehaviorSuccess));
            }
        }

        protected internal override void OnHide(object userData)
        {
            m_BehaviorTree.OnBehaviorEnd -= OnAIEnd;
            GameEntry.Event.Unsubscribe(EventId.AiChange, OnAiChange);

            base.OnHide(userData);
        }

        /// <summary>
        /// A hero handed to another player's client (or back): the owner is taken from the battle
        /// data, where this side's fighter of entity id n is at Pos n, and the other's at n - 10.
        /// </summary>
        private void OnAiChange(object sender, GameEventArgs e)
        {
            BattleData battleData = GameEntry.Data.BattleData;
            bool other = EntityId > 10;
            foreach (BattleHero hero in other ? battleData.BattleHeros : battleData.SelfHeros)
            {
                if (hero.Pos == (other ? EntityId - 10 : EntityId))
                {
                    aiplayer = hero.AiPlayer;
                }
            }
        }

        /// <summary>
        /// The AI named in the fighter's row: the "monster" sheet for a monster, "herocommon" for
        /// the others.
        /// </summary>
        private string GetAIBehavior()
        {
            BattleHero hero = m_Data.dataTabel as BattleHero;
            if (hero == null)
            {
                return null;
            }

            if (m_Data.Type == GameEnum.CharacterType.MONSTER_TYPE)
            {
                MonsterModel monster = GameEntry.Model.getModel<MonsterModel>("monster", hero.Tid);
                return monster == null ? null : monster.getAIBehaviro();
            }

            HeroCommonModel heroCommon = GameEntry.Model.getModel<HeroCommonModel>("herocommon", hero.Tid);
            return heroCommon == null ? null : heroCommon.AIBehavior;
        }

        private void OnLoadBehaviorSuccess(string assetName, object asset, float duration, object userData)
        {
            if (m_BehaviorTree != null && m_BehaviorTree.ExternalBehavior == null)
            {
                m_BehaviorTree.ExternalBehavior = (ExternalBehavior)asset;
                // The tree's tasks act for the fighter whose id it holds.
                m_BehaviorTree.SetVariableValue("EntityId", EntityId);
            }
        }

        /// <summary>
        /// Starts the fighter's turn: its tree runs again from its first task. A fighter with no AI
        /// has nothing to do, and its turn is over at once.
        /// </summary>
        public void StartAI()
        {
            m_AIRunning = true;
            m_BehaviorTree.enabled = true;
            m_BehaviorTree.ExternalBehavior = m_BehaviorTree.ExternalBehavior;
            if (m_BehaviorTree.ExternalBehavior == null)
            {
                OnAIEnd();
            }
        }

        public void StopAI()
        {
            m_AIRunning = false;
            m_BehaviorTree.enabled = false;
        }

        private void OnAIEnd()
        {
            if (!m_AIRunning)
            {
                return;
            }

            StopAI();
            GameEntry.Event.Fire(EventId.UseSkillComplete, new UseSkillCompleteEventArgs(EntityId, currentUseSkillId));
        }

        /// <summary>
        /// The id of the skill in slot order (1 is the plain attack), or 0.
        /// </summary>
        public int getSkillId(int order)
        {
            for (int i = 0; i < skilldatas.Count; i++)
            {
                if (skilldatas[i].Order == order)
                {
                    return skilldatas[i].Tid;
                }
            }

            return 0;
        }

        /// <summary>
        /// Takes the server's state of the fighter after a turn's start or end.
        /// </summary>
        public void UpdateData(BattleHero hero)
        {
            RefreshHp(hero.Hp);
            Crystal = hero.Crystal;
            aiplayer = hero.AiPlayer;
            skilldatas = hero.Skills;
        }

        /// <summary>
        /// Hit points lost (a negative damage heals, up to the maximum): the hurt clip plays, or
        /// the die clip when none are left.
        /// </summary>
        public void Damage(int damage, bool isCritical, int skillId, int damagePhase)
        {
            HP = Mathf.Min(MaxHp, Mathf.Max(0, HP - damage));
            if (damage <= 0)
            {
                return;
            }

            if (HP <= 0)
            {
                isDieing = true;
                PlayAnim("die");
            }
            else
            {
                PlayAnim("hurt");
            }
        }

        /// <summary>
        /// A bullet's hit before the server's numbers for it arrive: nothing is taken yet, and the
        /// hit's flash is art, which is not here.
        /// </summary>
        public void FakeDamge()
        {
        }

        /// <summary>
        /// The hit points the server reports.
        /// </summary>
        public void RefreshHp(int hp)
        {
            HP = hp;
        }

        /// <summary>
        /// Puts a buff on the fighter; index is its place among the icons over the fighter.
        /// </summary>
        public void AddBuffImage(int buffId, int owner, int index)
        {
            BuffManager.AddBuff(buffId, new Buff(buffId, owner));
        }

        public void RemoveBuffImage(int buffId)
        {
            BuffManager.RemoveBuff(buffId);
        }

        private bool HasState(BattleBuff.EnumStateSub state)
        {
            foreach (int buffId in BuffManager.GetAllBuffs().Keys)
            {
                EffectModel model = GameEntry.Model.getModel<EffectModel>("effect", buffId);
                if (model != null && model.getMainType() == BattleBuff.BUFF_TYPE_STATE && model.getType() == (int)state)
                {
                    return true;
                }
            }

            return false;
        }

        public void PlayAnim(string name)
        {
            m_Animator.Play(name);
            m_AnimationState = m_Animator.GetCurrentAnimatorStateInfo(0);
            m_AnimationTime = 0f;
        }

        public bool IsPlaying(string name)
        {
            return m_Animator.GetCurrentAnimatorStateInfo(0).IsName(name);
        }

        /// <summary>
        /// The fighter is dead: the others are told (EntityDead) and it leaves the battle.
        /// </summary>
        public void Die()
        {
            if (m_Dead)
            {
                return;
            }

            m_Dead = true;
            isDieing = false;
            GameEntry.Event.Fire(EventId.EntityDead, new CommonEventArgs((int)EventId.EntityDead, EntityId));
            RemoveCharacter();
        }

        /// <summary>
        /// Takes the fighter's model out of the battle.
        /// </summary>
        public void RemoveCharacter()
        {
            StopAI();
            if (GameEntry.Entity.HasEntity(EntityId))
            {
                GameEntry.Entity.HideEntity(EntityId);
            }
        }

        private void Update()
        {
            // A clip may also be played on the animator itself (a skill's effects do so).
            AnimatorStateInfo state = m_Animator.GetCurrentAnimatorStateInfo(0);
            if (!state.Equals(m_AnimationState))
            {
                m_AnimationState = state;
                m_AnimationTime = 0f;
            }

            m_AnimationTime += Time.deltaTime;
        }
    }
}
