using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The loading screen: GameEntry.Loading.
    /// </summary>
    public class LoadingComponent : GameFrameworkComponent
    {
        [SerializeField]
        private UILabel m_TipsLabel;

        private bool m_Mute;

        public void SetTips(string tips)
        {
            if (m_TipsLabel != null)
            {
                m_TipsLabel.text = tips;
            }
        }

        /// <summary>
        /// Mutes the loading screen's music, or turns it back on.
        /// </summary>
        public void SetMute(bool mute)
        {
            m_Mute = mute;
        }
    }
}
