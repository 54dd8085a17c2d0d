using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One online friend or alliance member in the team invitation list; a touch hands the row to
    /// the list, which ticks it or unticks it.
    /// </summary>
    public class FriendInviteItem : MonoBehaviour
    {
        public delegate void FriendInviteItemDelegate(FriendInviteItem item);

        [SerializeField]
        private UILabel m_Name = default(UILabel);
        [SerializeField]
        private UILabel m_Level = default(UILabel);
        [SerializeField]
        private PlayerAvator m_Avator = default(PlayerAvator);
        [SerializeField]
        private GameObject m_Selected = default(GameObject);
        [SerializeField]
        private UIPanel[] m_Panels = default(UIPanel[]);

        private string m_UserId;
        private bool m_SelectState;
        private FriendInviteItemDelegate m_Delegate;

        /// <summary>
        /// Whether the row is ticked; the tick mark follows it.
        /// </summary>
        public bool SelectState
        {
            get
            {
                return m_SelectState;
            }
            set
            {
                m_SelectState = value;
                m_Selected.SetActive(value);
            }
        }

        /// <summary>
        /// Shows the player, unticked, with the row's panels at panelDepth so that they are drawn
        /// over the list's panel.
        /// </summary>
        public void UpdateItem(FriendData friendData, int panelDepth)
        {
            m_UserId = friendData.Id;
            // A Mod of 0 or less falls back to avatar model 1, as in the friend list.
            int mod = 1;
            if (friendData.Mod > 0)
            {
                mod = friendData.Mod;
            }
            m_Avator.SetAvator(mod, m_UserId, false, false);
            m_Name.text = friendData.Name;
            m_Level.text = friendData.Level.ToString();
            for (int i = 0; i < m_Panels.Length; i++)
            {
                m_Panels[i].depth = panelDepth;
            }
            SelectState = false;
        }

        public void SetDelegate(FriendInviteItemDelegate friendInviteItemDelegate)
        {
            m_Delegate = friendInviteItemDelegate;
        }

        /// <summary>
        /// The id of the player in the row.
        /// </summary>
        public string GetHeroId()
        {
            return m_UserId;
        }

        /// <summary>
        /// NGUI's touch on the row.
        /// </summary>
        public void OnClick()
        {
            if (m_Delegate != null)
            {
                m_Delegate(this);
            }
        }
    }
}
