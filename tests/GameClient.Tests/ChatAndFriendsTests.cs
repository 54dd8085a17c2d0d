/*
 * Tests drive the chat window and friend rows through the TestGame helpers and read back what they
 * show. Most chat tests start from OpenChat. It signs in, opens the chat and answers its session
 * request. The tests then type with Say, push other players' messages in with Receive, and compare
 * rows as "name: message" strings from Lines. Requests the client sends are taken with
 * game.Request before the matching game.Reply is given. Each game sits in a using block, so it is
 * disposed when the test ends. The split chat test also changes Screen.orientation, which it sets
 * back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The chat window opened from the main screen, its channels, translation and blocking; the
    /// friend list's rows.
    /// </summary>
    public class ChatAndFriendsTests
    {
        /// <summary>
        /// The chat window's lines, as name: message.
        /// </summary>
        private static string[] Lines()
        {
            // Rows come back in hierarchy order under the table, and the tests treat Last() as the
            // row just added.
            return Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>()
                .Select(item => item.nameLabel.text + ": " + item.msgLabel.text).ToArray();
        }

        private static void Frames()
        {
            // The predicate counts its own calls and turns true from the fourth on. RunUntil
            // therefore returns after a fixed, short run rather than on a UI condition, giving
            // deferred list rebuilds and sends time to finish.
            int frames = 0;
            TestGame.RunUntil(() => ++frames > 3);
        }

        private static void Say(string text)
        {
            // The input's value is set directly instead of being typed. Sending is then a click on
            // Send, and Frames lets the new row be built before the caller reads Lines.
            Find("UI_Chat/Input").GetComponent<UIInput>().value = text;
            Click("UI_Chat/Send");
            Frames();
        }

        /// <summary>
        /// The game as signed in, with the chat opened as the main screen's chat button opens it,
        /// and its session given.
        /// </summary>
        private static TestGame OpenChat()
        {
            // Level 12 matters: the split chat test shows chat opening for a level 12 player but
            // not for a level 3 one.
            TestGame game = new TestGame();
            game.SignIn(12);
            UIManager.OpenChat();
            // The session request has to be taken before it is answered. The reply carries code 1
            // and session "s1".
            game.Request<CSCreateChatSession>("chat.create.session");
            game.Reply("chat.create.session", new SCCreateChatSession { code = 1, session = "s1", expire = 3600 });
            return game;
        }

        /// <summary>
        /// A message from another player, as the chat service gives it to the window.
        /// </summary>
        private static void Receive(string id, string language, string message, string level = "9")
        {
            // The message is a one-element JSON array with every field a row reads. Name is always
            // "Bea", and MessageId is "m-" plus the id (for example "m-20002"). Strings are joined
            // without escaping, so id, language and message must not contain quotes or
            // backslashes.
            ChatController.Instance.OnRefreshChatList(
                "[{\"ID\":\"" + id + "\",\"Name\":\"Bea\",\"Level\":\"" + level + "\",\"ModId\":\"1\",\"CountryFlag\":\"FR\",\"Language\":\"" + language
                + "\",\"Message\":\"" + message + "\",\"MessageId\":\"m-" + id + "\"}]", true, GameEnum.ChatType.World);
        }

        [Fact]
        public void ChatSendsOnItsTabAndAnotherTabReplacesTheRowsAndAsksForAFriend()
        {
            using (TestGame game = OpenChat())
            {
                Say("hello");
                Assert.Equal("Aria: hello", Lines().Last());
                // A marker is a system row's only in field 1, after the type; elsewhere it is chat.
                Say("see SystemChannel7456: here");
                Assert.Equal("Aria: see SystemChannel7456: here", Lines().Last());
                // Here "SystemPveTeam7456:" sits in the second pipe-separated field, so the line
                // becomes a system row. That row is read from MessageSystem/Text rather than
                // through Lines.
                Say("2|SystemPveTeam7456:|Mia|7001|501|50101");
                Assert.Equal("D_CHAT_Team_Invitation", Text("UI_Chat/ScrollView/Table/MessageSystem/Text"));

                // The chat is closed and reopened on team chat "T1". The new session request is
                // taken but left unanswered, and the team tab's highlight shows which tab is
                // current.
                Click("UI_Chat/Exit");
                Frames();
                UIManager.OpenTeamChat("T1");
                game.Request<CSCreateChatSession>("chat.create.session");
                Assert.True(Find("UI_Chat/Tabs/Team/BG").activeSelf);
                Say("ready");
                Assert.Equal("Aria: ready", Lines().Last());
                // The team marker inside ordinary text stays a chat row, just as the system marker
                // did on the world tab.
                Say("go SystemPveTeam7456: now");
                Assert.Equal("Aria: go SystemPveTeam7456: now", Lines().Last());

                // Switching tabs replaces the rows rather than adding to them, so the team message
                // "ready" is gone. The highlight also moves from Team to World.
                Click("UI_Chat/Tabs/World");
                Frames();
                Assert.DoesNotContain("Aria: ready", Lines());
                Assert.True(Find("UI_Chat/Tabs/World/BG").activeSelf);
                Assert.False(Find("UI_Chat/Tabs/Team/BG").activeSelf);

                // The player card and the request box (forms 2023 and 2024) have no scripts in the
                // client: the test answers for them as their callbacks do.
                Delegate.CreateDelegate(typeof(Action<bool, string, string>), ChatController.Instance, "FriendApplyTipsCallBack")
                    .DynamicInvoke(true, "20002", "hi");
                // Answering true makes the controller send friend.request carrying the id and the
                // text that were passed in.
                CSFriendRequest request = game.Request<CSFriendRequest>("friend.request");
                Assert.Equal("20002", request.friendId);
                Assert.Equal("hi", request.applyInfo);
            }
        }

        [Fact]
        public void AMessageInAnotherLanguageShowsTheTranslateButtonWhichTogglesItsText()
        {
            using (TestGame game = OpenChat())
            {
                // A fresh Guid keeps the player's own line distinct. The row before the received
                // one is then known to be the player's own, which shows no translate button.
                Say("mine " + Guid.NewGuid());
                // French differs from the player's language, so this row gets the translate
                // button.
                Receive("20002", "French", "Bonjour");
                ChatItem[] rows = Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>();
                Assert.False(rows[rows.Length - 2].m_Translate.activeSelf);
                ChatItem other = rows.Last();
                Assert.True(other.m_Translate.activeSelf);
                UILabel button = other.m_Translate.transform.Find("Label").GetComponent<UILabel>();
                Assert.Equal("D_UI_Translate", button.text);

                // SendMessage("OnClick") calls the button's click handler the way a tap would. The
                // label changes to the translating key at once, and the translated text only
                // appears after frames have run.
                other.m_Translate.SendMessage("OnClick");
                Assert.Equal("D_UI_Translating", button.text);
                Frames();
                Assert.Equal("[English] Bonjour", other.msgLabel.text);
                Assert.Equal("D_UI_Originaltext", button.text);

                // The second click restores the original text at once, with no frames run, and the
                // label goes back to the translate key.
                other.m_Translate.SendMessage("OnClick");
                Assert.Equal("Bonjour", other.msgLabel.text);
                Assert.Equal("D_UI_Translate", button.text);
            }
        }

        [Fact]
        public void TheBlockReplyUpdatesTheShieldListAndTheChatSkipsThePlayer()
        {
            using (TestGame game = OpenChat())
            {
                // A reply with op 1 adds the listed id to the shield list and shows the block tip.
                // The reply with op 2 further down removes it again.
                SCBlackList block = new SCBlackList { op = 1 };
                block.id.Add("20002");
                game.Reply("chat.black", block);

                Assert.True(GameEntry.Data.User.UserShiled("20002"));
                Assert.Equal("D_Desc_BlockPlayer", Text("UI_ShownTips/Message"));
                // The row count is taken before a message from the blocked player arrives. It is
                // unchanged afterwards, so that message was dropped.
                int lines = Lines().Length;
                Receive("20002", "English", "spam");
                Assert.Equal(lines, Lines().Length);

                SCBlackList unblock = new SCBlackList { op = 2 };
                unblock.id.Add("20002");
                game.Reply("chat.black", unblock);
                Assert.False(GameEntry.Data.User.UserShiled("20002"));
            }
        }

        [Fact]
        public void ARowOfAnUnknownPlayerFillsWhenThePlayersDataArrivesAndItsHeadAsksForThePlayer()
        {
            using (TestGame game = OpenChat())
            {
                // Level "0" marks a player whose data the client lacks. Receiving the message
                // makes it ask player.view.infos for that one id.
                Receive("20007", "English", "hi", "0");
                Assert.Equal(new[] { "20007" }, game.Request<CSViewPlayerInfo>("player.view.infos").userIds);
                // Filled again with the same message, then hidden and shown again, the row still
                // waits for the player's data.
                ChatItem row = Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>().Last();
                row.UpdateItem(null, (NiceJson.JsonObject)NiceJson.JsonNode.ParseJsonString("{\"ID\":\"20007\",\"Name\":\"Bea\",\"Level\":\"0\",\"ModId\":\"1\","
                    + "\"CountryFlag\":\"FR\",\"Language\":\"English\",\"Message\":\"hi\",\"MessageId\":\"m-20007\"}"));
                row.gameObject.SetActive(false);
                row.gameObject.SetActive(true);
                // The reply fills the very row object kept above, which was re-filled and toggled
                // in between, with the new nick and level.
                SCViewPlayerInfos reply = new SCViewPlayerInfos();
                reply.players.Add(new PBPlayerInfo { UserId = "20007", nick = "Lou", level = 21, modId = 2 });
                game.Reply("player.view.infos", reply);
                Assert.Equal("Lou", row.nameLabel.text);
                Assert.Equal("21", row.levelLabel.text);

                // Clicking the head sends the single-player request player.view.info, which
                // differs from the list request made before.
                row.Avator.gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { "20007" }, game.Request<CSViewPlayerInfo>("player.view.info").userIds);
                string shown = null;
                // The subscription is made before the reply so that the GetPlayerInfoResponse
                // event, carrying the user id, is caught. The reply also stores the alliance id in
                // the data cache.
                GameEntry.Event.Subscribe(EventId.GetPlayerInfoResponse, (sender, e) => shown = ((CommonEventArgs)e).stringData);
                game.Reply("player.view.info", new PBPlayerInfo { UserId = "20007", nick = "Lou", allianceId = "A7" });
                Assert.Equal("20007", shown);
                Assert.Equal("A7", GameEntry.Data.DataCache.GetUserDataById("20007").AllianceId);
            }
        }

        [Fact]
        public void TheSplitChatShowsTheWorldChannelWhileTheDeviceIsUprightOnceChatIsOpenAtThePlayersLevel()
        {
            try
            {
                // A level 3 player may not turn the screen upright: "rotate portrait" leaves the
                // orientation at LandscapeLeft.
                using (new TestGame(3))
                {
                    Player.Program.Run(GameEntry.UI.InstanceRoot, "rotate portrait");
                    Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
                }

                using (new TestGame(12))
                {
                    Transform uiRoot = GameEntry.UI.InstanceRoot;
                    // The split chat is a separate UI root named "ChatService/UI Root", found
                    // beside the main UI root under the same parent.
                    Transform chat = uiRoot.parent.Find("ChatService/UI Root");
                    Player.Program.Run(uiRoot, "rotate portrait");
                    Frames();
                    Assert.True(chat.gameObject.activeSelf);
                    Assert.Equal("D_UI_Chat_System", chat.Find("Tabs/System/name").GetComponent<UILabel>().text);

                    // The text is entered and sent through player commands aimed at ChatService
                    // paths, and the row appears in the split chat's own table.
                    Player.Program.Run(uiRoot, "type ChatService/Input hello below");
                    Player.Program.Run(uiRoot, "click ChatService/Send");
                    Frames();
                    ChatItem row = chat.Find("ScrollView/Table").GetComponentsInChildren<ChatItem>().Last();
                    Assert.Equal("Aria: hello below", row.nameLabel.text + ": " + row.msgLabel.text);

                    // Turning back to landscape hides the split chat.
                    Player.Program.Run(uiRoot, "rotate landscape");
                    Frames();
                    Assert.False(chat.gameObject.activeSelf);
                }
            }
            finally
            {
                // Screen.orientation outlives the test, so it is put back to LandscapeLeft even
                // when an assertion fails.
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
        }

        [Fact]
        public void FriendRowsShowTheOnlineStateAndFlagAndHandTheirButtonsOperationOn()
        {
            using (TestGame game = new TestGame())
            {
                // Rows of the friend screen, whose form is not in the client, as its lists hold them.
                FriendItem friendItem = Build("Assets/Main/Prefabs/UI/FriendItem.prefab").GetComponent<FriendItem>();
                // Both rows are built from their prefabs and parented under the UI root, so paths
                // such as "FriendItem/Time" resolve through Find.
                FriendApplyItem applyItem = Build("Assets/Main/Prefabs/UI/FriendApplyItem.prefab").GetComponent<FriendApplyItem>();
                friendItem.transform.SetParent(GameEntry.UI.InstanceRoot, false);
                applyItem.transform.SetParent(GameEntry.UI.InstanceRoot, false);
                List<string> operations = new List<string>();
                // Each delegate records "id operation". The final assertion checks both the order
                // and the id each button passed.
                friendItem.SetDelegate((id, operation) => operations.Add(id + " " + operation));
                applyItem.SetDelegate((id, operation) => operations.Add(id + " " + operation));

                FriendData online = new FriendData();
                online.Update(new PBFriendInfo { id = "20002", online = true, country = "US" });
                friendItem.UpdateItem(online, false);
                Assert.Equal("D_UI_Friends_Online", Text("FriendItem/Time"));
                Assert.Equal("Flag_US", Find("FriendItem/Flag/Icon").GetComponent<UISprite>().spriteName);
                Assert.True(Find("FriendItem/Apply").activeSelf);
                Click("FriendItem/Apply");
                Click("FriendItem/Head");

                // An empty FriendData is shown as offline. Its time is the description of
                // BygoneServerTime(0), Apply is hidden and Back is greyed.
                friendItem.UpdateItem(new FriendData(), true);
                Assert.Equal(CommonUtils.TimeSpanDesc(CommonUtils.BygoneServerTime(0)), Text("FriendItem/Time"));
                Assert.False(Find("FriendItem/Apply").activeSelf);
                Assert.Equal(UIBasicSprite.EffectType.Grayscale, Find("FriendItem/Back").GetComponent<UISprite>().effectType);
                // Back on the empty row records " Select" with an empty id. The head click after
                // it records nothing, so the seven clicks in this test produce six entries.
                Click("FriendItem/Back");
                Click("FriendItem/Head");

                applyItem.UpdateItem(online);
                // The apply row hides its time label. Agree, Refuse and Head each report the
                // friend's id.
                Assert.False(Find("FriendApplyItem/Time").activeSelf);
                Assert.Equal("Flag_US", Find("FriendApplyItem/Flag/Icon").GetComponent<UISprite>().spriteName);
                Click("FriendApplyItem/Agree");
                Click("FriendApplyItem/Refuse");
                Click("FriendApplyItem/Head");
                Assert.Equal(new[] { "20002 Apply", "20002 Check", " Select", "20002 Agree", "20002 Refuse", "20002 Check" }, operations);
            }
        }
    }
}
