using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The title bar at the top of a screen: the screen's title.
    /// </summary>
    public class TittleBar : MonoBehaviour
    {
        [SerializeField]
        private UILabel m_Title = default(UILabel);

        public void SetTitle(string title)
        {
            m_Title.text = title;
        }
    }
}
