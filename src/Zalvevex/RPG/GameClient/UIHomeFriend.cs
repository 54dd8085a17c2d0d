/*
 * Home trading partner picker: it builds rows from the player's friends and alliance members,
 * leaving out anyone already in the castle's UserList and, for the alliance, the player, and sorts
 * each list by level descending. An All list merges friends with alliance members not already
 * among them, and the tabs choose which list the recycling scroll view reads through
 * GetFriendDataByIndex. Confirming a row sends a tax request for that player, removes them from
 * every list and hands over to the collection form. The tax response event, subscribed only while
 * the form is open, opens the reward popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zalvevex.RPG.GameClient;

namespace Zalvevex.RPG.GameClient
{
    public class UIHomeFriend : NGUIForm
    {
        public UIScrollViewRecycle FriendItemScrollViewRecycle;
        public UIToggle[] m_toggleBtnList;

        private bool isInit = false;

        /// <summary>
        /// Each list holds new HomeTradingData rows copied from friend or alliance data, so changes
        /// here do not touch the source data.
        /// </summary>
        private List<HomeData.HomeTradingData> m_allDataList = new List<HomeData.HomeTradingData>();
        private List<HomeData.HomeTradingData> m_friendDataList = new List<HomeData.HomeTradingData>();
        private List<HomeData.HomeTradingData> m_allianceDataList = new List<HomeData.HomeTradingData>();
        /// <summary>
        /// Points at one of the three lists rather than a copy, so removals from that list show up
        /// in the view directly.
        /// </summary>
        private List<HomeData.HomeTradingData> m_currDataList = new List<HomeData.HomeTradingData>();

        void Awake()
        {
            // Every item the recycler creates is given the data lookup and click callback here.
            FriendItemScrollViewRecycle.onItemInstantiate = OnFriendItemInstantiate;
        }

        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);
            // Each builder ends by calling OnInitData, so the merged list is built twice and only
            // the second build contains alliance rows.
            FriendGetInfoResponse(); //设置好友列表
            OnResponseAllianceInfo(); //设置联盟列表
            // OnInitData already shows the All list; this also selects the first toggle to match.
            m_toggleBtnList[0].value = true;
            tabClick(1);
            GameEntry.Event.Subscribe(EventId.HomeTaxResponse, OnTaxResponse);
            PlayerAvator.ResetCache();
        }
        protected internal override void OnClose(object userData)
        {
            GameEntry.Event.Unsubscribe(EventId.HomeTaxResponse, OnTaxResponse);
            base.OnClose(userData);
        }

        private void FriendGetInfoResponse()
        {
            m_friendDataList.Clear();
            for (int i = 0; i < GameEntry.Data.Friends.UserFriends.Count; i++)
            {
                if (GameEntry.Data.Home.HomeCastles.UserList.Contains(GameEntry.Data.Friends.UserFriends[i].Id)) {
                    continue;
                }
                HomeData.HomeTradingData data = new HomeData.HomeTradingData();
                data.Level = GameEntry.Data.Friends.UserFriends[i].Level;
                data.name = GameEntry.Data.Friends.UserFriends[i].Name;
                data.modId = GameEntry.Data.Friends.UserFriends[i].Mod;
                data.userId = GameEntry.Data.Friends.UserFriends[i].Id;
                data.Country = GameEntry.Data.Friends.UserFriends[i].Country;

                m_friendDataList.Add(data);
            }

            // OrderByDescending returns a new list, so the field is replaced and any earlier
            // reference to the old list is left behind.
            m_friendDataList = m_friendDataList.OrderByDescending(a => a.Level).ToList();
            OnInitData();
        }

        private void OnResponseAllianceInfo()
        {
            m_allianceDataList.Clear();
            for (int i = 0; i < GameEntry.Data.AllianceData.Members.Count; i++)
            {
                //在己方城市中的和自己跳过 
                if (GameEntry.Data.Home.HomeCastles.UserList.Contains(GameEntry.Data.AllianceData.Members[i].ID) 
                    || GameEntry.Data.AllianceData.Members[i].ID == GameEntry.Data.User.UserId)
                {
                    continue;
                }
                HomeData.HomeTradingData data = new HomeData.HomeTradingData();
                data.Level = GameEntry.Data.AllianceData.Members[i].Level;
                data.name = GameEntry.Data.AllianceData.Members[i].Name;
                data.modId = GameEntry.Data.AllianceData.Members[i].ModID;
                data.userId = GameEntry.Data.AllianceData.Members[i].ID;

                m_allianceDataList.Add(data);
            }
            m_allianceDataList = m_allianceDataList.OrderByDescending(a => a.Level).ToList();
            OnInitData();
        }

        private void OnInitData()
        {
            m_allDataList.Clear();
            m_allDataList.AddRange(m_friendDataList);
            bool isIn = false;
            // Alliance members are added only when no friend row has the same userId, found by a
            // nested scan. Example: friends A(10) and alliance A(10), B(12) give All = B, A.
            for (int i = 0; i < m_allianceDataList.Count; i++)
            {
                isIn = false;
                for (int j = 0; j < m_friendDataList.Count; j++)
                {
                    if (m_friendDataList[j].userId == m_allianceDataList[i].userId)
                    {
                        isIn = true;
                        break;
                    }
                }
                if (!isIn)
                {
                    m_allDataList.Add(m_allianceDataList[i]);
                }
                
            }
            // The sort is stable, so at equal level friends stay ahead of alliance members.
            m_allDataList = m_allDataList.OrderByDescending(a => a.Level).ToList();
            // Rebuilding always switches the view back to the All list, whatever tab was selected.
            m_currDataList = m_allDataList;

            RefreshFriendItemGrid();
            ResetFriendScrollView();
        }

        public void OnTabClick(UIIntKey obj)
        {
            tabClick(obj.Key);
        }

        private void tabClick(int _key)
        {
            // Keys 1, 2 and 3 pick All, friends and alliance; any other key keeps the current list
            // but still refreshes.
            switch (_key)
            {
                case 1:
                    m_currDataList = m_allDataList;
                    break;
                case 2:
                    m_currDataList = m_friendDataList;
                    break;
                case 3:
                    m_currDataList = m_allianceDataList;
                    break;
            }
            RefreshFriendItemGrid();
            ResetFriendScrollView();
        }

        private void RefreshFriendItemGrid()
        {
            // The recycler only takes the count; each row reads its data through
            // GetFriendDataByIndex.
            this.FriendItemScrollViewRecycle.itemCount = m_currDataList.Count;
        }

        private void OnFriendItemInstantiate(UIScrollViewItemBase item)
        {
            var t = (UIHomeFriendItem)item;
            t.SetDelegate(GetFriendDataByIndex, OnFriendClickItem);
        }

        private HomeData.HomeTradingData GetFriendDataByIndex(int index)
        {
            // Indexes past the end give null rather than throwing.
            if (m_currDataList == null)
                return null;
            if (index >= m_currDataList.Count)
                return null;

            return m_currDataList[index];
        }

        private void OnFriendClickItem(string userId, string userName) {
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }
            // Nothing is sent until the player confirms the localized prompt naming the chosen
            // player.
            UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_UI_Homestead_TradingTip", userName), 2, delegate(bool result)
            {
                if (result)
                {
                  
                    CSTax cs = new CSTax();
                    cs.friendId = userId;
                    cs.type = 3;
                    GameEntry.Network.Send("home.castle.tax", cs);
                    // The player is taken out of all three lists so the view no longer offers
                    // them.
                    removeDataList(m_allDataList, userId);
                    removeDataList(m_allianceDataList, userId);
                    removeDataList(m_friendDataList, userId);
                    RefreshFriendItemGrid();
                    ResetFriendScrollView();
                    UIManager.OpenHomeCollectionForm();
                    CloseForm();
                }
            });
            
        }

        private void ResetFriendScrollView()
        {
            FriendItemScrollViewRecycle.scrollView.ResetPosition();
            FriendItemScrollViewRecycle.UpdateItemsData();
        }


        private void removeDataList(List<HomeData.HomeTradingData> list, string userid)
        {
            // Only the first matching row is removed.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].userId == userid)
                {
                    list.RemoveAt(i);
                    break;
                }
            }
        }

        private void OnTaxResponse(object sender, GameFramework.GameFrameworkEventArgs e)
        {
            CommonEventArgs args = e as CommonEventArgs;
            SCTax scTax = args.objectData as SCTax;
            UIManager.OpenItemReward(scTax.rewardList);
        }
    }
}
