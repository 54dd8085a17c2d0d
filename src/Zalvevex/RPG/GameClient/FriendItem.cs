/*
 * One row of a friends list with two modes chosen by hideApply on each UpdateItem. In the normal
 * mode non-friends get an apply button and tapping the head asks to check the player; in the
 * hidden mode the apply button and head check are off, offline players are grayed out and a
 * selection marker can show. Every button reports the row's user id and a FriendOperation through
 * the delegate from SetDelegate.
 */
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class FriendItem : MonoBehaviour
	{
        public delegate void FriendItemDelegate(string userId, GameEnum.FriendOperation operation);
        
        [SerializeField]
		private UILabel m_Level;
        [SerializeField]
        private UILabel m_UserName;
        [SerializeField]
        private UILabel m_Time;
        [SerializeField]
        private GameObject m_ButtonApply;
        [SerializeField]
        private GameObject m_SelectState;
        [SerializeField]
        private PlayerAvator Avator;
        public CountryIcon CountryIcon;
		
        private string m_UserId;
        private FriendItemDelegate m_Delegate;
		
        /// <summary>
        /// Kept so UpdateApplyState and getFriendData can read the last shown player; it stays null
        /// until UpdateItem runs.
        /// </summary>
        private FriendData m_FriendData;
		private bool m_HideApply;
		/// <summary>
		/// 更新单个好友数据
		/// </summary>
		/// <param name="friendData"></param>
		/// <param name="hideApply"></param>
		public void UpdateItem(FriendData friendData, bool hideApply)
		{
            m_UserId = friendData.Id;
		    int mod = 1;
            if (friendData.Mod > 0)
            {
                mod = friendData.Mod;
            }
		    m_HideApply = hideApply;
		    m_FriendData = friendData;

		    var modModel = GameEntry.Model.getModel<ModModel>("Mod", mod);
            Avator.SetAvator(mod, m_UserId, false, false);
			m_Level.text = friendData.Level.ToString();
			m_UserName.text = friendData.Name;
			
			m_ButtonApply.SetActive(!friendData.IsFriend && !m_HideApply);
			if(friendData.Online)
			{
				m_Time.text = GameEntry.Localization.GetString("D_UI_Friends_Online");
			}
			else
			{
				// Offline players show how long ago they last logged in, measured against server
				// time.
				m_Time.text = CommonUtils.TimeSpanDesc(CommonUtils.BygoneServerTime(friendData.LoginDate));
			}
			
			var sprites = transform.GetComponentsInChildren<UISprite>();
            
			
			// Graying covers the sprites under the row, only in hidden mode for offline players;
			// otherwise the effect is set back to None, so a row refilled with an online player
			// loses an earlier gray.
			UIBasicSprite.EffectType effect = (hideApply && !friendData.Online) ? 
				UIBasicSprite.EffectType.Grayscale : 
				UIBasicSprite.EffectType.None;
			
			for(int i = 0; i < sprites.Length; ++i)
			{
				sprites[i].effectType = effect;
			}
            this.CountryIcon.SetCountry(friendData.Country);
			// Each refill clears the selection marker.
			UpdateSelectState(false);
		}

        public string getId()
        {
            return this.m_UserId;
        }

        public FriendData getFriendData()
        {
            return this.m_FriendData;
        }

        public void SetDelegate(FriendItemDelegate friendItemDelegate)
        {
            m_Delegate = friendItemDelegate;
        }
		
        public void UpdateApplyState(System.Collections.Generic.List<string> applyList)
        {
            // Friends never show the apply button; for others it shows unless their id is already
            // in applyList or the row is in hidden mode. Needs UpdateItem first, since it reads
            // m_FriendData.
            if (this.m_FriendData.IsFriend)
            {
                m_ButtonApply.SetActive(false);
                return;
            }
            var isApply = false;
            for (int i = 0; i < applyList.Count; i++)
            {
                if (applyList[i] == this.m_FriendData.Id)
                {
                    isApply = true;
                    break;
                }
            }
            m_ButtonApply.SetActive(!isApply && !m_HideApply);
        }
		
		/// <summary>
		/// 更新选择状态
		/// </summary>
		/// <param name="state"></param>
        public void UpdateSelectState(bool state)
        {
            // The marker can only appear in hidden mode, whatever state is passed.
            m_SelectState.SetActive(state && m_HideApply);
        }
		#region UI响应
        /// <summary>
        /// 请求加为好友
        /// </summary>
        public void OnApplyClick()
        {
            if(null != m_Delegate)
            {
				m_Delegate(m_UserId, GameEnum.FriendOperation.Apply);
            }
        }
		
		/// <summary>
		/// 选择队员
		/// </summary>
        public void OnItemClick()
        {
			if(null != m_Delegate)
			{
				m_Delegate(m_UserId, GameEnum.FriendOperation.Select);
            }
        }

        public void OnHeadClick()
        {
            if (null != m_Delegate && !m_HideApply)
            {
                m_Delegate(m_UserId, GameEnum.FriendOperation.Check);
            }
        }
		#endregion
	}
}
