using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The opening movie and the mask over the screen while it plays: GameEntry.CG.
    /// </summary>
    public class CGComponent : GameFrameworkComponent
    {
        [SerializeField]
        private GameObject m_Mask;

        /// <summary>
        /// Whether the movie is playing; the player has no movie, so never.
        /// </summary>
        public bool IsPlaying { get; private set; }

        public void HideMask()
        {
            if (m_Mask != null)
            {
                m_Mask.SetActive(false);
            }
        }
    }
}
