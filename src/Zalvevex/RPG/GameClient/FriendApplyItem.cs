/*
 * One row of the incoming friend requests list: UpdateItem fills avatar, level, name, request text
 * and country from a FriendData and remembers the sender's id. The agree, refuse and check buttons
 * each report that id with their own FriendOperation through the delegate given to SetDelegate.
 * Clicks do nothing until a delegate is set.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class FriendApplyItem : MonoBehaviour
    {
        public delegate void FriendApplyItemDelegate(string userId, GameEnum.FriendOperation operation);
        
        [SerializeField]
		private UILabel m_Level;
        [SerializeField]
        private UILabel m_UserName;
        [SerializeField]
        private UILabel m_ApplyDesc;
        [SerializeField]
        private UILabel m_Time;
        [SerializeField]
        private PlayerAvator Avator;
		
        public CountryIcon CountryIcon;
        /// <summary>
        /// Starts empty, so a click before UpdateItem reports an empty id.
        /// </summary>
        private string m_UserId = string.Empty;
		
        private FriendApplyItemDelegate m_Delegate;
		/// <summary>
        /// 更新好友申请好友数据
        /// </summary>
        /// <param name="data"></param>
		public void UpdateItem(FriendData data)
		{
            m_UserId = data.Id;
            // A Mod of zero or less falls back to model 1 for the avatar.
            int mod = 1;
            if (data.Mod > 0)
            {
                mod = data.Mod;
            }
            Avator.SetAvator(mod, m_UserId,false,false);
		    var modModel = GameEntry.Model.getModel<ModModel>("Mod", mod);
			m_Level.text = data.Level.ToString();
			m_UserName.text = data.Name;
            m_ApplyDesc.text = data.ApplyInfo;            
            // The time label is always hidden for requests.
            m_Time.gameObject.SetActive(false);
		    this.CountryIcon.SetCountry(data.Country);
		}

        public void SetDelegate(FriendApplyItemDelegate friendApplyItemDelegate)
        {
            m_Delegate = friendApplyItemDelegate;
        }
		/// <summary>
		/// UI按钮响应
		/// </summary>
        public void OnAgreeClick()
        {
            if(null != m_Delegate)
            {
                m_Delegate(m_UserId, GameEnum.FriendOperation.Agree);
            }
        }

        public void OnRefuseClick()
        {
            if (null != m_Delegate)
            {
                m_Delegate(m_UserId, GameEnum.FriendOperation.Refuse);
            }
        }

        public void OnCheckClick()
        {
            if (null != m_Delegate)
            {
                m_Delegate(m_UserId, GameEnum.FriendOperation.Check);
            }
        }
	}
}
