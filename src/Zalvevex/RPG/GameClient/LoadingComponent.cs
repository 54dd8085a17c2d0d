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
        private GameObject m_Loading;

        [SerializeField]
        private UILabel m_TipsLabel;

        /// <summary>
        /// How far the loading bar may fill, from 0 to 1; each part of a load that is under way
        /// raises it.
        /// </summary>
        private float m_MaxProgress;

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

        /// <summary>
        /// Once the bar is full the next load starts from an empty bar, and a loading screen that
        /// shows ends: it hides and LoadingComplete is raised.
        /// </summary>
        public void AddMaxProgress(float progress)
        {
            m_MaxProgress = Mathf.Clamp(m_MaxProgress + progress, 0f, 1f);
            if (m_MaxProgress >= 1f)
            {
                m_MaxProgress = 0f;
                if (m_Loading.activeSelf)
                {
                    m_Loading.SetActive(false);
                    GameEntry.Event.Fire(this, new CommonEventArgs((int)EventId.LoadingComplete));
                }
            }
        }
    }
}
