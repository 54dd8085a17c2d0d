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

        public void SetTips(string tips)
        {
            if (m_TipsLabel != null)
            {
                m_TipsLabel.text = tips;
            }
        }
    }
}
