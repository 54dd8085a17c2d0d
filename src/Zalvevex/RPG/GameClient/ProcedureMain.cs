using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The main city: shows the leader and the story character in the city, and opens the main
    /// screen.
    /// </summary>
    public class ProcedureMain : ProcedureBase
    {
        private IFsm<IProcedureManager> m_Owner;

        /// <summary>
        /// Whether the opening talk has been shown; the main screen then goes on with the tutorial.
        /// </summary>
        public bool HasShowTalk { get; set; }

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            m_Owner = procedureOwner;
            GameEntry.Event.Subscribe(EventId.ChapterStageSelect, OnChapterStageSelect);
            GameEntry.Event.Subscribe(EventId.EnterTeamBattleMember, OnEnterTeamBattleMember);
            GameEntry.Event.Subscribe(EventId.ToGashapon, OnToGashapon);
            if (MainSceneController.instance != null)
            {
                MainSceneController.instance.RefreshLeadAndNPC();
            }

            GameEntry.UI.OpenUIForm(1000, "Assets/Main/Prefabs/UI/UI_Main.prefab", "Default");
            GameEntry.Loading.AddMaxProgress(1f);
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ToGashapon, OnToGashapon);
            GameEntry.Event.Unsubscribe(EventId.ChapterStageSelect, OnChapterStageSelect);
            GameEntry.Event.Unsubscribe(EventId.EnterTeamBattleMember, OnEnterTeamBattleMember);
            base.OnLeave(procedureOwner, isShutdown);
        }

        /// <summary>
        /// The summon button or NPC: the main screen closes and the summon takes over.
        /// </summary>
        private void OnToGashapon(object sender, GameEventArgs e)
        {
            GameEntry.UI.CloseUIForm(1000, "Default", true);
            ChangeState<ProcedureGashapon>(m_Owner);
        }

        /// <summary>
        /// A chapter's stage chosen ("chapterId,phaseId").
        /// </summary>
        private void OnChapterStageSelect(object sender, GameEventArgs e)
        {
            EnterBattle(((CommonEventArgs)e).stringData, GameEnum.BATTLE.PVE);
        }

        /// <summary>
        /// The team fight's reply, to the leader who started it or to a member: the team's stage.
        /// </summary>
        private void OnEnterTeamBattleMember(object sender, GameEventArgs e)
        {
            PVETeamData team = GameEntry.Data.PVETeam;
            EnterBattle(team.ChapterId + "," + team.PhaseId, GameEnum.BATTLE.TEAM);
        }

        /// <summary>
        /// The battle of a stage ("chapterId,phaseId") starts at its first stage, against the
        /// phase's monster group.
        /// </summary>
        private void EnterBattle(string chapterData, GameEnum.BATTLE battleType)
        {
            PhaseModel phaseModel = GameEntry.Model.getModel<PhaseModel>("phase", int.Parse(chapterData.Split(',')[1]));
            m_Owner.SetData<VarString>("ChapterData", chapterData);
            m_Owner.SetData<VarString>("RoundData", phaseModel.getMonster());
            m_Owner.SetData<VarInt>("CurrentStageId", 0);
            GameEntry.Data.BattleData.BattleType = (int)battleType;
            GameEntry.Data.BattleData.OnPos.Clear();
            GameEntry.UI.CloseAllUIForm();
            ChangeState<ProcedureChangeStage>(m_Owner);
        }
    }
}
