/*
 * Drives the chat window, from opening through message display to the actions taken on a clicked
 * player. Opening records the channel, team and alliance, starts the chat session and requests the
 * first channel's messages. OnRefreshChatList turns message JSON into rows of three prefab kinds.
 * Normal rows are indexed by message ID so that translation results from the TranslateResponse
 * event reach the right row. Clicking another player's row requests their info, and the player
 * tip's callback result picks the next action. Event subscriptions, the Instance singleton and the
 * rows all live from OnOpen until OnClose.
 */
using GameEnum;
using GameFramework;
using GameFramework.Event;
using NiceJson;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    public class ChatController : NGUIForm
    {
        [SerializeField]
        private GameObject[] m_TitleTabs;
        [SerializeField]
        private GameObject m_ChatTable;
        [SerializeField]
        private UIScrollView m_ChatScrollView;//可滚动展示是UIPanel

        [SerializeField]
        private GameObject m_MessageSelf;
        [SerializeField]
        private GameObject m_MessageOther;
        [SerializeField]
        private GameObject m_MessageSystem;

        /// <summary>
        /// Created fresh on each open and passed to every normal row's UpdateItem; makeAtlas builds
        /// it after each refresh has added its rows.
        /// </summary>
        UIAtlas m_Atlas;

        public UIInput m_InputField;

        //队伍对应ID
        private string m_TeamId;
        /// <summary>
        /// Comes from the logged-in user's data, not from ChatData. An empty string means no
        /// alliance, so alliance sends are skipped and the alliance system-row checks treat the
        /// player as outside any alliance.
        /// </summary>
        private string m_AllianceID;

        //当前聊天频道
        private ChatType m_ChatType = ChatType.World;

        //聊天数据字典
        private Dictionary<string, ChatItem> m_ChatItems = new Dictionary<string, ChatItem>();
        //聊天控制器
        public static ChatController Instance { get; private set; }

        /// <summary>
        /// userData must be a ChatData, because any other value makes the cast null and reading its
        /// channel throws. The channel is stored before UpdateTitleTab runs, so that call passes
        /// isInit to get past its same-channel early return and still request the messages. A new
        /// message-ID index is created for each open.
        /// </summary>
        protected internal override void OnOpen(object userData)
        {
            base.OnOpen(userData);

            //UI制作图集
            m_Atlas = GameEntry.UI.createUIAtlas(gameObject);

            //参数传入数据
            var chatData = userData as ChatData;
            //当前频道配置
            this.m_ChatType = chatData.ChatType;
            //队伍配置
            m_TeamId = chatData.TeamId;
            //联盟频道配置
            m_AllianceID = GameEntry.Data.User.AllianceId;

            //聊天面板生成
            Instance = this;

            //聊天table对象回收复用（销毁子节点）
            NGUITools.DestroyChildren(m_ChatTable.transform);

            //打开聊天窗口后连接服务器
            SDKController.GetInstance().CreateSession();

            //打开聊天当前页签添加
            UpdateTitleTab(m_ChatType, true);

            //聊天面板显示文本
            m_InputField.transform.FindChild("Label").GetComponent<UILabel>().text = GameEntry.Localization.GetString("D_UI_Chat_Putin");

            //订阅事件
            GameEntry.Event.Subscribe(EventId.GetPlayerInfoResponse, GetPlayerInfoResponse);
            GameEntry.Event.Subscribe(EventId.FriendOperationResponse, FriendOperationResponse);
            GameEntry.Event.Subscribe(EventId.TranslateResponse, TranslateResponse);

            //聊天词典数据
            m_ChatItems = new Dictionary<string, ChatItem>();
        }

        /// <summary>
        /// Destroying the rows also runs each ChatItem's OnDestroy, which drops that row's own
        /// player-info subscription. The three handlers added in OnOpen are then removed before
        /// Instance is cleared.
        /// </summary>
        protected internal override void OnClose(object userData)
        {
            //聊天子物体回收（销毁子节点）
            NGUITools.DestroyChildren(m_ChatTable.transform);

            //取消事件订阅
            GameEntry.Event.Unsubscribe(EventId.GetPlayerInfoResponse, GetPlayerInfoResponse);
            GameEntry.Event.Unsubscribe(EventId.FriendOperationResponse, FriendOperationResponse);
            GameEntry.Event.Unsubscribe(EventId.TranslateResponse, TranslateResponse);

            //聊天界面的单例置空
            Instance = null;


            base.OnClose(userData);
        }

        //处理聊天列表刷新
        //isAdd:是否追加model
        public void OnRefreshChatList(string chatData, bool isAdd, ChatType chatType)
        {
            // When the list is replaced, the rows and the message-ID index are cleared together,
            // so translation results cannot reach destroyed rows.
            if (!isAdd)
            {
                //如果非追加，那么回收子物体
                NGUITools.DestroyChildren(m_ChatTable.transform);

                //清空当前聊天字典
                m_ChatItems.Clear();
            }
            // chatData must be a JSON array of message objects, otherwise the cast is null and the
            // loop throws. nameList collects, once per user, each player whose row could not fill
            // in its level.
            var chatMessage = JsonNode.ParseJsonString(chatData) as JsonArray;
            //名字列表
            var nameList = new List<string>();
            for (int i = 0; i < chatMessage.Count; i++)
            {
                ChatItem chatItem = null;
                var entry = chatMessage[i] as JsonObject;
                string uid = entry["ID"];
                //如果存在屏蔽玩家则跳过
                if (GameEntry.Data.User.UserShiled(uid))
                {
                    continue;
                }

                // The marker is field 1 of the '|' split, after the type in field 0. A message with
                // the marker anywhere else is not a system message and shows as a normal chat line.
                string[] fields = entry["Message"].ToString().Split('|');
                // System rows are decided by the chatType argument, the channel this batch belongs
                // to, not by the tab selected now.
                if (entry["Message"].ToString().Length > 18 && fields.Length > 1 && fields[1].StartsWith("SystemChannel7456:"))
                {
                    bool isEnableClick = true;
                    // A player in an alliance gets no alliance system rows in the Alliance
                    // channel. Without an alliance, those rows appear there just as in World.
                    if (m_AllianceID != string.Empty && chatType == ChatType.Alliance)
                        continue;
                    // Other channels build no row here, but the continue below still keeps the
                    // message from becoming a normal chat line.
                    switch (chatType)
                    {
                        case ChatType.World:
                        case ChatType.Alliance:
                            {
                                // The row is still shown but cannot be clicked when the fourth
                                // field equals the player's own alliance ID, for example an
                                // invitation to the alliance they already belong to.
                                if (m_AllianceID != string.Empty
                                    && fields.Length == 4 && fields[3] == GameEntry.Data.User.AllianceId)
                                {
                                    isEnableClick = false;
                                }

                                var systemUI = NGUITools.AddChild(m_ChatTable, m_MessageSystem).GetComponentInChildren<SystemChatItem>();
                                systemUI.UpdateItem(entry, isEnableClick);
                            }
                            break;
                    }
                    continue;
                }

                if (entry["Message"].ToString().Length > 18 && fields.Length > 1 && fields[1].StartsWith("SystemPveTeam7456:"))
                {
                    bool isEnableClick = true;
                    if (m_TeamId != string.Empty && chatType == ChatType.Team)
                        continue;
                    switch (chatType)
                    {
                        case ChatType.World:
                        case ChatType.Team:
                            // The row cannot be clicked only when the message has exactly six
                            // fields and field 3 equals the player's current PVE team ID.
                            if (m_TeamId != string.Empty && fields.Length == 6 && fields[3] == GameEntry.Data.PVETeam.Id)
                            {
                                isEnableClick = false;
                            }

                            var systemUI = NGUITools.AddChild(m_ChatTable, m_MessageSystem).GetComponentInChildren<SystemChatItem>();
                            systemUI.UpdateItem(entry, isEnableClick);
                            break;
                    }
                    continue;
                }

                //成员个人聊天窗口
                if (entry["ID"] == GameEntry.Data.User.UserId)
                {
                    chatItem = NGUITools.AddChild(m_ChatTable, m_MessageSelf).GetComponent<ChatItem>();
                }
                else
                {
                    chatItem = NGUITools.AddChild(m_ChatTable, m_MessageOther).GetComponent<ChatItem>();
                }
                // UpdateItem returns false when the entry has no positive level and the player is
                // not cached. That user is then included in the single batch request sent after
                // the loop, and the row refreshes itself when the answer arrives.
                chatItem.SetDelegate(OnChatItemClick);
                if (!chatItem.UpdateItem(m_Atlas, entry))
                {
                    string userId = chatItem.UserId;
                    if (!nameList.Contains(userId))
                    {
                        nameList.Add(userId);
                    }
                }

                // When a message ID repeats, the first row keeps the index entry, so only that row
                // receives the translation.
                if (!m_ChatItems.ContainsKey(chatItem.getMessageId()))
                {
                    m_ChatItems.Add(chatItem.getMessageId(), chatItem);
                }
            }

            //制作Atlas
            GameEntry.UI.makeAtlas(m_Atlas);

            //子节点排版
            m_ChatTable.GetComponent<UITable>().Reposition();

            //聊天滚动视图重定位
            m_ChatScrollView.ResetPosition();

            //发送获取用户数据消息
            UIFunction.getChatEmptyUserData(nameList);
        }

        private void TestChatFunction()
        {

        }

        //退出聊天界面
        public void OnExitChat()
        {
            GameEntry.UI.CloseUIForm(UIFormId.ChatForm);
        }

        //发送消息点击
        public void OnSentClick()
        {
            //空的消息，则直接返回
            if (m_InputField.value == string.Empty)
            {
                return;
            }

            //按当前频道发送消息给服务器
            if (m_ChatType == ChatType.World)
            {
                // Team and Alliance sends need a non-empty ID. If it is empty nothing is sent, yet
                // the input below is still cleared.
                SDKController.GetInstance().SendChatMessage(m_InputField.value);
            }
            else if (m_ChatType == ChatType.Team && m_TeamId != string.Empty)
            {
                SDKController.GetInstance().SendTeamChatMessage(m_TeamId, m_InputField.value);
            }
            else if (m_ChatType == ChatType.Alliance && m_AllianceID != string.Empty)
            {
                SDKController.GetInstance().SendAllianceChatMessage(m_AllianceID, m_InputField.value);
            }

            //发送消息之后清空输入
            m_InputField.Set(string.Empty);
            m_InputField.isSelected = false;
        }

        public void OnTitleTabClick(UIIntKey key)
        {
            // Tab index i maps to ChatType value i + 1, the same offset UpdateTitleTab uses to
            // highlight tabs. For example, the first tab (key 0) selects the channel whose value
            // is 1.
            var chatType = (ChatType)(key.Key + 1);
            //根据点击的标题更新Title
            UpdateTitleTab(chatType);
        }

        //更新聊天的Title
        private void UpdateTitleTab(ChatType chatType, bool isInit = false)
        {
            //这里重复的话，不需要刷新
            if (chatType == this.m_ChatType && !isInit)
            {
                return;
            }


            //这里判断一下是否开放对应的聊天内容
            if (chatType == ChatType.World)
            {
                SDKController.GetInstance().GetSystemMessage();
                SDKController.GetInstance().GetChatMessage();
            }
            else if (chatType == ChatType.Team)
            {
                SDKController.GetInstance().GetTeamChatMessage(m_TeamId);
            }
            else if (chatType == ChatType.Alliance)
            {
                SDKController.GetInstance().GetAllianceChatMessage(m_AllianceID);
            }
            else
            {
                //功能尚未开放
                UIManager.ShowMessageTips(GameEntry.Localization.GetString("D_Message_UnFunction"));
                // Returning here leaves m_ChatType and the highlighted tab unchanged, so a channel
                // that is not open never becomes selected.
                return;
            }

            this.m_ChatType = chatType;
            //更新对应的选择的Frame
            for (int i = 0; i < m_TitleTabs.Length; i++)
            {
                // Only the tab whose index plus one equals the new channel's value shows its BG
                // child.
                m_TitleTabs[i].transform.FindChild("BG").gameObject.SetActive(i + 1 == (int)m_ChatType);
            }
        }

        /// <summary>
        /// 聊天操作
        /// </summary>
        /// <param name="chatItem"></param>
        private void OnChatItemClick(ChatItem chatItem)
        {
            //不处理自己
            if (chatItem.UserId == GameEntry.Data.User.UserId)
            {
                // Clicks on the player's own row do nothing. For anyone else only a request is
                // sent here, and the tip opens later in GetPlayerInfoResponse.
                return;
            }

            UIFunction.getPlayerInfoData(chatItem.UserId);
        }

        private void GetPlayerInfoResponse(object sender, GameEventArgs e)
        {
            var rsp_playerinfo = ((CommonEventArgs)e).stringData;
            UIManager.ShowPlayerMessageTips(rsp_playerinfo, PlayerTipsCallBack);
        }

        private void PlayerTipsCallBack(int result, string userId)
        {
            // Result 1 closes chat and opens the friend form. Result 2 offers a friend request
            // unless the player is already a friend. Result 4 opens the player's alliance only if
            // the cached user data has one. Any other result does nothing.
            if (result == 1)
            {
                GameEntry.UI.CloseUIForm(UIFormId.ChatForm);
                UIManager.OpenFriendForm(userId);
            }
            else if (result == 2)
            {
                var friendData = GameEntry.Data.Friends.GetFriendDataById(userId);
                //是好友则跳过
                if (friendData != null && friendData.IsFriend)
                {
                    return;
                }
                UIManager.ShowApplyFriendTips(userId, FriendApplyTipsCallBack);
                return;
            }
            else if (result == 4)
            {
                UserData playerData = GameEntry.Data.DataCache.GetUserDataById(userId);
                if (playerData != null && playerData.AllianceId != string.Empty)
                {
                    GameEntry.UI.CloseUIForm(UIFormId.ChatForm);
                    UIManager.OpenFriendAllianceForm(playerData.AllianceId);
                }
            }
        }

        private void FriendApplyTipsCallBack(bool result, string userId, string message)
        {
            if (result == false)
            {
                return;
            }
            // The request is sent only when the dialog is accepted, and it carries the text
            // entered in the dialog.
            CSFriendRequest csFriendRequest = new CSFriendRequest();
            csFriendRequest.friendId = userId;
            csFriendRequest.applyInfo = message;
            GameEntry.Network.Send<CSFriendRequest>("friend.request", csFriendRequest);
        }

        private void FriendOperationResponse(object sender, GameEventArgs e)
        {
            // The second '_' field names the operation, so for example "x_request" becomes
            // "friend.request". A string without '_' makes the index throw.
            var friendResponse = ((CommonEventArgs)e).stringData.Split('_');
            //消息类型 如：friend.request
            var protocol = "friend." + friendResponse[1];

            switch (protocol)
            {
                case "friend.request":
                    UIManager.OpenShowTips(GameEntry.Localization.GetString("D_UI_Friends_WaitPass"));
                    break;
            }
        }

        private void TranslateResponse(object sender, GameEventArgs e)
        {
            // objectData must map message IDs to translated text. IDs missing from the current
            // index, such as rows cleared by a non-append refresh, are skipped.
            var dict = (Dictionary<string, string>)((CommonEventArgs)e).objectData;

            foreach (var key in dict.Keys)
            {
                if (m_ChatItems.ContainsKey(key))
                {
                    m_ChatItems[key].ChatMessageTranslate(dict[key]);
                }
            }
        }

        /// <summary>
        /// The argument for OnOpen. Only ChatType and TeamId are read from it.
        /// </summary>
        public class ChatData
        {
            public ChatType ChatType = ChatType.World;
            public string TeamId = string.Empty;
            public string AllianceId = string.Empty;
        }

    }
}
