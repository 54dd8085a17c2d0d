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
        /// <summary>
        /// Whether the opening talk has been shown; the main screen then goes on with the tutorial.
        /// </summary>
        public bool HasShowTalk { get; set; }

        protected internal override void OnEnter(IFsm<IProcedureManager> procedureOwner)
        {
            base.OnEnter(procedureOwner);
            if (MainSceneController.instance != null)
            {
                MainSceneController.instance.RefreshLeadAndNPC();
            }

            GameEntry.UI.OpenUIForm(1000, "Assets/Main/Prefabs/UI/UI_Main.prefab", "Default");
        }
    }
}
