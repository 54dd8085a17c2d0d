using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The summon: opens the summon screen (GashaponForm) and goes back to the main city when the
    /// screen leaves with ToMainScene.
    /// </summary>
    public class ProcedureGashapon : ProcedureBase
    {
        private IFsm<IProcedureManager> m_Owner;

        /// <summary>
        /// Whether the player has summoned since coming to the summon screen.
        /// </summary>
        public bool HasSummon { get; set; }

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            m_Owner = procedureOwner;
            HasSummon = false;
            GameEntry.Event.Subscribe(EventId.ToMainScene, OnToMainScene);
            GameEntry.UI.OpenUIForm(UIFormId.GashaponForm, "Assets/Main/Prefabs/UI/UI_Gashapon.prefab", "Default");
        }

        protected internal override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
        {
            GameEntry.Event.Unsubscribe(EventId.ToMainScene, OnToMainScene);
            base.OnLeave(procedureOwner, isShutdown);
        }

        private void OnToMainScene(object sender, GameEventArgs e)
        {
            ChangeState<ProcedureMain>(m_Owner);
        }
    }
}
