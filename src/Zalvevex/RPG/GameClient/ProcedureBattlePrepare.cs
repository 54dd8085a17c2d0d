using System.Collections.Generic;
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// Readies a stage once ProcedureChangeStage has shown its opponents: this side's fighters
    /// that are not in the battle yet are shown on their marks (Own_01 to Own_05, Own_Char for
    /// slot 6) in the "Friend" group, then the turns begin in ProcedureBattleUseSkill.
    /// </summary>
    public class ProcedureBattlePrepare : ProcedureBase
    {
        private const string CharacterPath = "Assets/Main/Prefabs/Characters/";

        /// <summary>
        /// Ids of the fighters asked for and not reported shown yet.
        /// </summary>
        private List<int> m_ShowEntityList = new List<int>();

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            m_ShowEntityList.Clear();
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, OnShowEntitySuccess);

            List<BattleHero> heroList = GameEntry.Data.BattleData.SelfHeros;
            for (int i = 0; i < heroList.Count; i++)
            {
                BattleHero hero = heroList[i];
                if (GameEntry.Entity.HasEntity(hero.Pos))
                {
                    continue;
                }

                GameObject mark = GameObject.Find(hero.Pos == 6 ? "Own_Char" : "Own_0" + hero.Pos);
                ShowBattleCharacterData showData = new ShowBattleCharacterData();
                showData.Id = hero.Pos;
                showData.Position = mark == null ? Vector3.zero : mark.transform.position;
                showData.Camp = 1;
                showData.IsAuto = true;
                showData.dataTabel = hero;
                showData.Type = (GameEnum.CharacterType)hero.Type;
                showData.Skills = hero.Skills;

                GameEntry.Data.BattleData.OnPos.Add(hero.Pos);
                m_ShowEntityList.Add(hero.Pos);
                GameEntry.Entity.ShowEntity<CharacterInBattle>(showData.Id, CharacterPath + GetMod(hero) + ".prefab", "Friend", showData);
            }
        }

        /// <summary>
        /// A monster's model is in its "monster" row, a hero's in its skin's row.
        /// </summary>
        private static string GetMod(BattleHero hero)
        {
            if ((GameEnum.CharacterType)hero.Type == GameEnum.CharacterType.MONSTER_TYPE)
            {
                MonsterModel monster = GameEntry.Model.getModel<MonsterModel>("monster", hero.Tid);
                return monster == null ? string.Empty : monster.getMod();
            }

            SkinModel skin = GameEntry.Model.getModel<SkinModel>("skin", hero.SkinId);
            return skin == null ? string.Empty : skin.Model;
        }

        private void OnShowEntitySuccess(object sender, GameFramework.Event.GameEventArgs e)
        {
            ShowEntitySuccessEventArgs ne = (ShowEntitySuccessEventArgs)e;
            m_ShowEntityList.Remove(ne.Entity.Id);
        }

        protected internal override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds, float realElapseSeconds)
        {
            base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
            if (m_ShowEntityList.Count == 0)
            {
                ChangeState<ProcedureBattleUseSkill>(procedureOwner);
            }
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(UnityGameFramework.Runtime.EventId.ShowEntitySuccess, OnShowEntitySuccess);
            base.OnLeave(procedureOwner, isShutdown);
        }
    }
}
