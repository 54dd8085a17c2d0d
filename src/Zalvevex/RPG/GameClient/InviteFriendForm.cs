/*
 * Lists the player's online friends and online alliance members so some can be picked and sent a
 * team PVE invite. Opening the form subscribes two event handlers and asks the server for online
 * info. Its response builds the rows and sets the title count. Clicking a row toggles its
 * selection, and invite collects the selected ids from the rows. The invite response closes the
 * form, and closing removes the handlers and destroys the rows.
 */
using System;
using System.Collections.Generic;
using GameFramework.Event;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
	public class InviteFriendForm:NGUIForm
	{
		[SerializeField]
		private GameObject m_ScrollView;
		[SerializeField]
		private GameObject m_FriendInviteItem;
		[SerializeField]
		private UILabel m_LabelTitle;
		[SerializeField]
		private UIButton m_InviteButton;

		private List<FriendInviteItem> itemList;


		protected internal override void OnOpen (object userData)
		{
			base.OnOpen (userData);
			ResetUIPanelDepth (transform);
			itemList = new List<FriendInviteItem>();
			m_InviteButton.enabled = true;
			// These handlers are removed again in OnClose, so they only run while the form is
			// open.
			GameEntry.Event.Subscribe (EventId.TeamPveInviteResponse, TeamPveInviteResponse);
			GameEntry.Event.Subscribe (EventId.FriendOnlineInfoResponse, FriendOnlineInfoResponse);

			m_LabelTitle.text = string.Empty;

			CSFriendGetInfo send = new CSFriendGetInfo ();
			GameEntry.Network.Send("friend.get.online.info",send);
		}

		protected internal override void OnClose (object userData)
		{
			GameEntry.Event.Unsubscribe (EventId.TeamPveInviteResponse, TeamPveInviteResponse);
			GameEntry.Event.Unsubscribe (EventId.FriendOnlineInfoResponse, FriendOnlineInfoResponse);

			Transform table = m_ScrollView.transform.FindChild ("Table");
			// Clears the rows so that reopening the form does not stack new rows on the old ones.
			NGUITools.DestroyChildren (table);
			base.OnClose (userData);
		}

		private void FriendOnlineInfoResponse(object sender, GameFramework.GameFrameworkEventArgs e)
		{
			CommonEventArgs cea = e as CommonEventArgs;
			SCFriendGetInfo dataInfo = cea.objectData as SCFriendGetInfo;
			InitView (dataInfo);
		}
		private void InitView(SCFriendGetInfo dataInfo)
		{
			List<FriendData> allList = GameEntry.Data.Friends.UserFriends;
			int scrollViewDepth = m_ScrollView.GetComponent<UIPanel> ().depth;
			GameObject table = m_ScrollView.transform.FindChild ("Table").gameObject;

			int online = 0;

			//local
			for (int i = 0; i < allList.Count; i++) {
				if (!allList [i].Online) {
					continue;
				}
				online++;
				GameObject itemGO = NGUITools.AddChild (table, m_FriendInviteItem);
				FriendInviteItem item = itemGO.GetComponent<FriendInviteItem> ();
				// Each row gets a depth one above the scroll view panel, for example 6 for a panel
				// at depth 5.
				item.UpdateItem (allList [i], scrollViewDepth + 1);
				item.SetDelegate (OnItemClick);
				itemList.Add (item);
			}
			for (int i = 0; i < dataInfo.allianceOnlineMembers.Count; i++) {
				PBFriendInfo friendInfo = dataInfo.allianceOnlineMembers[i];
				FriendData localData = allList.Find((FriendData obj)=>{
					return obj.Id == friendInfo.id;
				});
				// An alliance member is skipped when any local friend has the same id, online or
				// not, so no one appears twice.
				if (localData != null) {
					continue;
				}
				FriendData remoteData = new FriendData ();
				remoteData.Update (friendInfo);
				online++;
				GameObject itemGO = NGUITools.AddChild (table, m_FriendInviteItem);
				FriendInviteItem item = itemGO.GetComponent<FriendInviteItem> ();
				item.UpdateItem (remoteData, scrollViewDepth + 1);
				item.SetDelegate (OnItemClick);
				itemList.Add (item);
			}

			GameEntry.UI.makeAtlas (UIFormId.InviteFriendForm);

			table.GetComponent<UITable>().Reposition();

			m_ScrollView.GetComponent<UIScrollView> ().ResetPosition ();
			// The count covers both loops, for example 2 online friends plus 3 alliance-only
			// members gives 5.
			m_LabelTitle.text = GameEntry.Localization.GetString ("D_PVE_Team_OnlineFriend",online.ToString());
		}
		private void OnItemClick(FriendInviteItem item)
		{
			item.SelectState = !item.SelectState;
		}
		public void OnExit()
		{
			GameEntry.UI.CloseUIForm (UIFormId.InviteFriendForm);
		}
		public void OnInvite()
		{
			List<string> list = new List<string> ();
			Transform table = m_ScrollView.transform.FindChild ("Table");
			// The selection is read from the Table's child rows, not from itemList.
			for (int i = 0; i < table.childCount; i++) {
				FriendInviteItem item = table.GetChild (i).GetComponent<FriendInviteItem> ();
				if (item.SelectState) {
					list.Add (item.GetHeroId ());
				}
			}
			// With nothing selected, no request is sent and the button stays enabled.
			if (list.Count == 0) {
				return;
			}
			// The button stays disabled until the invite response closes the form.
			m_InviteButton.enabled = false;
			CSPveTeamInvite send = new CSPveTeamInvite ();
			for (int i = 0; i < list.Count; i++) {
				send.ids.Add (list[i]);
			}

			GameEntry.Network.Send ("team.pve.invite", send);
			m_InviteButton.enabled = false;

		}

		private void TeamPveInviteResponse(object sender, GameFramework.GameFrameworkEventArgs e)
		{
			OnExit ();
		}
	}
}
