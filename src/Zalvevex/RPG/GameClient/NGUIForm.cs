using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The base of the game's NGUI screens.
    /// </summary>
    public abstract class NGUIForm : UIFormLogic
    {
        /// <summary>
        /// Closes this screen.
        /// </summary>
        public void CloseForm()
        {
            GameEntry.UI.CloseUIForm(UIForm);
        }

        /// <summary>
        /// Numbers the depths of the panels under root in their order, so that the later ones
        /// are drawn over the earlier ones.
        /// </summary>
        protected void ResetUIPanelDepth(Transform root)
        {
            UIPanel[] panels = root.GetComponentsInChildren<UIPanel>(true);
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].depth = i;
            }
        }
    }
}
