using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// The chat window opened from the main screen, its channels, translation and blocking; the
    /// friend list's rows.
    /// </summary>
    public class ChatAndFriendsTests
    {
        private static Transform Find(string path)
        {
            return GameEntry.UI.InstanceRoot.Find(path);
        }

        private static void Click(string path)
        {
            Find(path).gameObject.SendMessage("OnClick");
        }

        /// <summary>
        /// The chat window's lines, as name: message.
        /// </summary>
        private static string[] Lines()
        {
            return Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>()
                .Select(item => item.nameLabel.text + ": " + item.msgLabel.text).ToArray();
        }

        private static void Frames()
        {
            int frames = 0;
            TestGame.RunUntil(() => ++frames > 3);
        }

        private static void Say(string text)
        {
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
            TestGame game = new TestGame();
            game.SignIn(12);
            UIManager.OpenChat();
            game.Request<CSCreateChatSession>("chat.create.session");
            game.Reply("chat.create.session", new SCCreateChatSession { code = 1, session = "s1", expire = 3600 });
            return game;
        }

        /// <summary>
        /// A message from another player, as the chat service gives it to the window.
        /// </summary>
        private static void Receive(string id, string language, string message, string level = "9")
        {
            ChatController.Instance.OnRefreshChatList(
                "[{\"ID\":\"" + id + "\",\"Name\":\"Bea\",\"Level\":\"" + level + "\",\"ModId\":\"1\",\"CountryFlag\":\"FR\",\"Language\":\"" + language
                + "\",\"Message\":\"" + message + "\",\"MessageId\":\"m-" + id + "\"}]", true, GameEnum.ChatType.World);
        }

        [Fact]
        public void ChatSendsToTheWorldShowsEachChannelsOwnAndAsksForAFriend()
        {
            using (TestGame game = OpenChat())
            {
                string world = "hello " + Guid.NewGuid();
                Say(world);
                Assert.Equal("Aria: " + world, Lines().Last());

                Click("UI_Chat/Exit");
                Frames();
                UIManager.OpenTeamChat("T1");
                game.Request<CSCreateChatSession>("chat.create.session");
                string team = "ready " + Guid.NewGuid();
                Say(team);
                Assert.Equal("Aria: " + team, Lines().Last());

                Click("UI_Chat/Tabs/World");
                Frames();
                Assert.Contains("Aria: " + world, Lines());
                Assert.DoesNotContain("Aria: " + team, Lines());
                Assert.True(Find("UI_Chat/Tabs/World/BG").gameObject.activeSelf);
                Assert.False(Find("UI_Chat/Tabs/Team/BG").gameObject.activeSelf);

                Click("UI_Chat/Tabs/Team");
                Frames();
                Assert.Contains("Aria: " + team, Lines());
                Assert.DoesNotContain("Aria: " + world, Lines());

                // The player card and the request box (forms 2023 and 2024) have no scripts in the
                // client: the test answers for them as their callbacks do.
                Delegate.CreateDelegate(typeof(Action<bool, string, string>), ChatController.Instance, "FriendApplyTipsCallBack")
                    .DynamicInvoke(true, "20002", "hi");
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
                Say("mine " + Guid.NewGuid());
                Receive("20002", "French", "Bonjour");
                ChatItem[] rows = Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>();
                Assert.False(rows[rows.Length - 2].m_Translate.activeSelf);
                ChatItem other = rows.Last();
                Assert.True(other.m_Translate.activeSelf);
                UILabel button = other.m_Translate.transform.Find("Label").GetComponent<UILabel>();
                Assert.Equal("D_UI_Translate", button.text);

                other.m_Translate.SendMessage("OnClick");
                Assert.Equal("D_UI_Translating", button.text);
                Frames();
                Assert.Equal("[English] Bonjour", other.msgLabel.text);
                Assert.Equal("D_UI_Originaltext", button.text);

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
                SCBlackList block = new SCBlackList { op = 1 };
                block.id.Add("20002");
                game.Reply("chat.black", block);

                Assert.True(GameEntry.Data.User.UserShiled("20002"));
                Assert.Equal("D_Desc_BlockPlayer", Find("UI_ShownTips/Message").GetComponent<UILabel>().text);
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
                Receive("20007", "English", "hi", "0");
                Assert.Equal(new[] { "20007" }, game.Request<CSViewPlayerInfo>("player.view.infos").userIds);
                SCViewPlayerInfos reply = new SCViewPlayerInfos();
                reply.players.Add(new PBPlayerInfo { UserId = "20007", nick = "Lou", level = 21, modId = 2 });
                game.Reply("player.view.infos", reply);
                ChatItem row = Find("UI_Chat/ScrollView/Table").GetComponentsInChildren<ChatItem>().Last();
                Assert.Equal("Lou", row.nameLabel.text);
                Assert.Equal("21", row.levelLabel.text);

                row.Avator.gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { "20007" }, game.Request<CSViewPlayerInfo>("player.view.info").userIds);
                string shown = null;
                GameEntry.Event.Subscribe(EventId.GetPlayerInfoResponse, (sender, e) => shown = ((CommonEventArgs)e).stringData);
                game.Reply("player.view.info", new PBPlayerInfo { UserId = "20007", nick = "Lou", allianceId = "A7" });
                Assert.Equal("20007", shown);
                Assert.Equal("A7", GameEntry.Data.DataCache.GetUserDataById("20007").AllianceId);
            }
        }

        /// <summary>
        /// A row of the friend screen (whose form is not in the client), built from its prefab.
        /// </summary>
        private static GameObject Row(params string[] lines)
        {
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(path, lines);
            GameObject row = UnityGameFramework.Runtime.Prefab.Build(path);
            row.SetActive(true);
            return row;
        }

        private static string Text(GameObject row, string path)
        {
            return row.transform.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void FriendRowsShowTheOnlineStateAndHandTheirButtonsOperationOn()
        {
            using (TestGame game = new TestGame())
            {
                GameObject friendRow = Row(
                    "script Zalvevex.RPG.GameClient.FriendItem",
                    "Level UILabel", "Name UILabel", "Time UILabel", "Select",
                    "Apply UIButton -> OnApplyClick",
                    "Back UISprite UIButton -> OnItemClick",
                    "Head Zalvevex.RPG.GameClient.PlayerAvator UIButton -> OnHeadClick", "Head/Icon UISprite",
                    "Flag CountryIcon", "Flag/Icon UISprite",
                    "field m_Level = Level", "field m_UserName = Name", "field m_Time = Time",
                    "field m_ButtonApply = Apply", "field m_SelectState = Select",
                    "field Avator = Head", "field CountryIcon = Flag", "field Head.m_Icon = Head/Icon");
                GameObject applyRow = Row(
                    "script Zalvevex.RPG.GameClient.FriendApplyItem",
                    "Level UILabel", "Name UILabel", "ApplyDesc UILabel", "Time UILabel",
                    "Agree UIButton -> OnAgreeClick", "Refuse UIButton -> OnRefuseClick",
                    "Head Zalvevex.RPG.GameClient.PlayerAvator UIButton -> OnCheckClick", "Head/Icon UISprite",
                    "Flag CountryIcon", "Flag/Icon UISprite",
                    "field m_Level = Level", "field m_UserName = Name", "field m_ApplyDesc = ApplyDesc", "field m_Time = Time",
                    "field Avator = Head", "field CountryIcon = Flag", "field Head.m_Icon = Head/Icon");
                List<string> operations = new List<string>();
                FriendItem friendItem = friendRow.GetComponent<FriendItem>();
                friendItem.SetDelegate((id, operation) => operations.Add(id + " " + operation));
                FriendApplyItem applyItem = applyRow.GetComponent<FriendApplyItem>();
                applyItem.SetDelegate((id, operation) => operations.Add(id + " " + operation));

                FriendData online = new FriendData();
                online.Update(new PBFriendInfo { id = "20002", online = true });
                friendItem.UpdateItem(online, false);
                Assert.Equal("D_UI_Friends_Online", Text(friendRow, "Time"));
                Assert.True(friendRow.transform.Find("Apply").gameObject.activeSelf);
                friendRow.transform.Find("Apply").gameObject.SendMessage("OnClick");
                friendRow.transform.Find("Head").gameObject.SendMessage("OnClick");

                friendItem.UpdateItem(new FriendData(), true);
                Assert.Equal(CommonUtils.TimeSpanDesc(CommonUtils.BygoneServerTime(0)), Text(friendRow, "Time"));
                Assert.False(friendRow.transform.Find("Apply").gameObject.activeSelf);
                Assert.Equal(UIBasicSprite.EffectType.Grayscale, friendRow.transform.Find("Back").GetComponent<UISprite>().effectType);
                friendRow.transform.Find("Back").gameObject.SendMessage("OnClick");
                friendRow.transform.Find("Head").gameObject.SendMessage("OnClick");

                applyItem.UpdateItem(online);
                Assert.False(applyRow.transform.Find("Time").gameObject.activeSelf);
                applyRow.transform.Find("Agree").gameObject.SendMessage("OnClick");
                applyRow.transform.Find("Refuse").gameObject.SendMessage("OnClick");
                applyRow.transform.Find("Head").gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { "20002 Apply", "20002 Check", " Select", "20002 Agree", "20002 Refuse", "20002 Check" }, operations);
                UnityEngine.Object.DestroyImmediate(friendRow);
                UnityEngine.Object.DestroyImmediate(applyRow);
            }
        }
    }
}
