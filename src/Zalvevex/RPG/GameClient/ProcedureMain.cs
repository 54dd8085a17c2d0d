using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;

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
            GameEntry.Event.Subscribe(EventId.ToGashapon, OnToGashapon);
            if (MainSceneController.instance != null)
            {
                MainSceneController.instance.RefreshLeadAndNPC();
            }

            GameEntry.UI.OpenUIForm(1000, "Assets/Main/Prefabs/UI/UI_Main.prefab", "Default");
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ToGashapon, OnToGashapon);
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
    }
}
