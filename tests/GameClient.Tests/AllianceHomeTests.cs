/*
 * Drives the client's alliance and homestead code end to end through a TestGame: each test hands
 * the client replies under their route names with game.Reply, then checks what landed in
 * GameEntry.Data, in the SDK controller's alliance fields, in events gathered by Events and on the
 * open screens. SignIn and Alliance build the shared fixture: player 10001 and a two-member
 * alliance in which that player is the first member. Tips are read from the UI_Tips or
 * UI_ShownTips screens by their label text, which holds the text key. The red-dot tests set server
 * time, castle tax times, level and gold to values on either side of each threshold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The alliance's replies and pushes through their handlers, and the homestead: the trading
    /// partners, the tax reply and the red dot.
    /// </summary>
    public class AllianceHomeTests
    {
        /// <summary>
        /// Subscribes a collector for one event id and returns its list, which fills as events
        /// under that id fire; nothing unsubscribes it, so it keeps collecting for the rest of the
        /// game. Every args fired under the id must be a CommonEventArgs, or the cast in the
        /// handler throws.
        /// </summary>
        private static List<CommonEventArgs> Events(EventId id)
        {
            List<CommonEventArgs> events = new List<CommonEventArgs>();
            GameEntry.Event.Subscribe(id, (s, e) => events.Add((CommonEventArgs)e));
            return events;
        }

        /// <summary>
        /// Signs in by replying to player.get.info with player 10001 and one leader hero at the
        /// same level; the tests pass an empty allianceId for a player outside any alliance. Level
        /// and gold feed the red-dot tests, where gold is given as a string such as "5000".
        /// </summary>
        private static void SignIn(TestGame game, string allianceId, int level = 12, string gold = "0")
        {
            PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", nick = "Aria", level = level, country = "FR", allianceId = allianceId, Gold = gold };
            info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = level });
            game.Reply("player.get.info", info);
        }

        /// <summary>
        /// Two members: the signed-in player 10001 with job 1, and member 20002 at level 30 with
        /// job 3. Tests use this to check that the client finds its own entry (Player.Job is 1) and
        /// lists only the other as a trading partner.
        /// </summary>
        private static PBAllianceInfo Alliance(string id, string name)
        {
            PBAllianceInfo info = new PBAllianceInfo { id = id, name = name };
            info.members.Add(new PBAllianceMember { id = "10001", name = "Aria", level = 12, modId = 1, job = 1 });
            info.members.Add(new PBAllianceMember { id = "20002", name = "Bors", level = 30, modId = 2, job = 3 });
            return info;
        }

        /// <summary>
        /// The text of the short notice (form 1035) that is open, which is then closed.
        /// </summary>
        private static string TakeShownTip()
        {
            // Reads the label of the open short notice, or null when none is open. The close then
            // removes every form 1035 in the Default group, so the next reply's notice is found
            // instead of an old one.
            Transform tip = GameEntry.UI.InstanceRoot.Find("UI_ShownTips/Message");
            string text = tip == null ? null : tip.GetComponent<UILabel>().text;
            GameEntry.UI.CloseUIForm(1035, null, "Default");
            Engine.Frame(0f);
            return text;
        }

        /// <summary>
        /// Starts the whole game rather than a bare TestGame and waits for its start-up traffic: by
        /// then alliance A1 has three members and one application, and the castle is at level 2
        /// with the quest building at 1, which lights the home red dot. Sending a type-3 tax to
        /// member 20002 must then bring one HomeTaxResponse, raise tradeCount to 1 and turn the dot
        /// off.
        /// </summary>
        [Fact]
        public void FromTheStartTheAlliancePushesArriveAndTheCastleAfterATaxClearsTheHomeDot()
        {
            using (new StartedGame())
            {
                List<CommonEventArgs> taxes = Events(EventId.HomeTaxResponse);
                RunUntil(() => GameEntry.Data.AllianceData.ApplyData.Count == 1);

                Assert.Equal("A1", GameEntry.Data.AllianceData.ID);
                Assert.Equal(3, GameEntry.Data.AllianceData.Members.Count);
                Assert.Single(GameEntry.Data.AllianceData.ApplyData);
                Assert.Equal("A1", SDKController.GetInstance().AllianceId);
                RunUntil(() => GameEntry.Data.Home.HomeCastles.Level == 2 && GameEntry.Data.Home.HomeQuestBuildingLevel == 1);
                Assert.True(Find("UI_Main/Home/RedDot").activeSelf);

                GameEntry.Network.Send("home.castle.tax", new CSTax { type = 3, friendId = "20002" });
                RunUntil(() => taxes.Count == 1 && !Find("UI_Main/Home/RedDot").activeSelf);
                Assert.Equal(3, ((SCTax)taxes[0].objectData).type);
                Assert.Equal(1, GameEntry.Data.Home.HomeCastles.tradeCount);
            }
        }

        /// <summary>
        /// A create with result 1 stores the alliance and empties the one-entry search list. The
        /// SDK is told job 2 here, while the data keeps job 1 from the player's member entry;
        /// compare the alliance.info test, where the SDK is told 1.
        /// </summary>
        [Fact]
        public void CreatingAnAllianceStoresItAndTellsTheSdk()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty);
                game.Reply("alliance.list", new SCAllianceList { list = { new PBAllianceInfo { id = "B2", name = "Others" } } });

                game.Reply("alliance.create", new SCCreateAlliance { result = 1, allianceInfo = Alliance("A1", "Dawn") });

                Assert.Equal("A1", GameEntry.Data.AllianceData.ID);
                Assert.Equal("Dawn", GameEntry.Data.AllianceData.Name);
                Assert.Equal(2, GameEntry.Data.AllianceData.Members.Count);
                Assert.Equal(1, GameEntry.Data.AllianceData.Player.Job);
                Assert.Empty(GameEntry.Data.AllianceSearchData.Alliances);
                Assert.Equal("A1", SDKController.GetInstance().AllianceId);
                Assert.Equal("Dawn", SDKController.GetInstance().AllianceName);
                Assert.Equal(2, SDKController.GetInstance().AllianceJob);
            }
        }

        /// <summary>
        /// An alliance.info whose id matches the player's alliance (A1) updates own data and fires
        /// AllianceInfoResponse. One for another id (B2) fires AllianceFriendInfoResponse with that
        /// alliance and leaves the own name as Dawn, and a result of 2 fires it with null data.
        /// After signing in with no alliance, an info with an empty id clears the own alliance and
        /// the SDK's id and fires the own event a second time.
        /// </summary>
        [Fact]
        public void AllianceInfoUpdatesTheOwnAllianceAndTellsTheSdkOnJoiningAndLeaving()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, "A1");
                game.Reply("alliance.list", new SCAllianceList { list = { new PBAllianceInfo { id = "B2", name = "Others" } } });
                List<CommonEventArgs> own = Events(EventId.AllianceInfoResponse);
                List<CommonEventArgs> other = Events(EventId.AllianceFriendInfoResponse);

                game.Reply("alliance.info", new SCAllianceInfo { result = 1, info = Alliance("A1", "Dawn") });

                Assert.Equal("Dawn", GameEntry.Data.AllianceData.Name);
                Assert.Equal("Aria", GameEntry.Data.AllianceData.Player.Name);
                Assert.Empty(GameEntry.Data.AllianceSearchData.Alliances);
                Assert.Equal("A1", SDKController.GetInstance().AllianceId);
                Assert.Equal(1, SDKController.GetInstance().AllianceJob);
                Assert.Single(own);

                game.Reply("alliance.info", new SCAllianceInfo { result = 1, info = Alliance("B2", "Others") });
                game.Reply("alliance.info", new SCAllianceInfo { result = 2 });

                Assert.Equal("B2", ((PBAllianceInfo)other[0].objectData).id);
                Assert.Null(other[1].objectData);
                Assert.Equal("Dawn", GameEntry.Data.AllianceData.Name);

                SignIn(game, string.Empty);
                game.Reply("alliance.info", new SCAllianceInfo { result = 1, info = new PBAllianceInfo { id = string.Empty } });

                Assert.Equal(string.Empty, GameEntry.Data.AllianceData.ID);
                Assert.Empty(GameEntry.Data.AllianceData.Members);
                Assert.Equal(string.Empty, SDKController.GetInstance().AllianceId);
                Assert.Equal(2, own.Count);
            }
        }

        /// <summary>
        /// The info-change push renames the alliance, and the empty sub.member push leaves both
        /// members; neither fires AllianceInfoUpdateResponse. Only the application push adds to
        /// ApplyData, fires one update and shows the Tips marker on the main screen's alliance
        /// button.
        /// </summary>
        [Fact]
        public void PushesChangeTheAllianceAndAnApplicationLightsItsTip()
        {
            using (TestGame game = new TestGame(12))
            {
                SignIn(game, "A1");
                game.Reply("alliance.info", new SCAllianceInfo { result = 1, info = Alliance("A1", "Dawn") });
                Assert.False(Find("UI_Main/Functions/Alliance/Tips").activeSelf);
                List<CommonEventArgs> updated = Events(EventId.AllianceInfoUpdateResponse);

                game.Reply("alliance.info.change", new SCAllianceInfoChange { name = "Dusk" });
                game.Reply("alliance.sub.member", new SCSubMember());

                Assert.Equal("Dusk", GameEntry.Data.AllianceData.Name);
                Assert.Equal(2, GameEntry.Data.AllianceData.Members.Count);
                Assert.Empty(updated);

                game.Reply("alliance.notice.apply", new SCNoticeApply { apply = new PBAllianceMessage() });

                Assert.Single(GameEntry.Data.AllianceData.ApplyData);
                Assert.Single(updated);
                Assert.True(Find("UI_Main/Functions/Alliance/Tips").activeSelf);
            }
        }

        /// <summary>
        /// The two-entry list fills Alliances, and the invitation push fills InvitorMessages. The
        /// empty search and invite replies that follow leave the two alliances in place, and the
        /// four replies fire two AllianceListResponse events in all.
        /// </summary>
        [Fact]
        public void SearchResultsAndInvitationsFillTheSearchData()
        {
            using (TestGame game = new TestGame())
            {
                List<CommonEventArgs> listed = Events(EventId.AllianceListResponse);

                game.Reply("alliance.list", new SCAllianceList { list = { new PBAllianceInfo { id = "B2" }, new PBAllianceInfo { id = "C3" } } });
                game.Reply("alliance.invite.msgs", new SCInviteMsgs { invitees = { new PBAllianceMessage() } });
                game.Reply("alliance.search", new SCAllianceList());
                game.Reply("alliance.invite", new SCAllianceList());

                Assert.Equal(2, GameEntry.Data.AllianceSearchData.Alliances.Count);
                Assert.Single(GameEntry.Data.AllianceSearchData.InvitorMessages);
                Assert.Equal(2, listed.Count);
            }
        }

        /// <summary>
        /// Declining (result 1, accept false) shows the decline tip, and result -1 shows the
        /// disbanded tip; only one of these two fires AllianceMessageResponse. An accepted
        /// invitation after signing in to A1 fires no further message event.
        /// </summary>
        [Fact]
        public void AnsweringAnInvitationShowsItsTipOrOpensTheAlliance()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty);
                List<CommonEventArgs> messages = Events(EventId.AllianceMessageResponse);

                game.Reply("alliance.accept.invite", new SCAcceptInvite { result = 1, accept = false });
                Assert.Equal("D_Alliance_Invite_Decline", TakeShownTip());
                game.Reply("alliance.accept.invite", new SCAcceptInvite { result = -1 });
                Assert.Equal("D_UI_Alliancedisbanded", TakeShownTip());
                Assert.Single(messages);

                SignIn(game, "A1");
                game.Reply("alliance.accept.invite", new SCAcceptInvite { result = 1, accept = true });

                Assert.Single(messages);
            }
        }

        /// <summary>
        /// The create just before has already told the SDK A1 and job 2, so the SDK asserts show
        /// the application leaves them so. The list replied after the create is what the successful
        /// application empties.
        /// </summary>
        [Fact]
        public void ApplyingToJoinClearsTheSearchAndTellsTheSdk()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty);
                game.Reply("alliance.create", new SCCreateAlliance { result = 1, allianceInfo = Alliance("A1", "Dawn") });
                game.Reply("alliance.list", new SCAllianceList { list = { new PBAllianceInfo { id = "B2" } } });

                game.Reply("alliance.apply.join", new SCApplyJoin { result = 1 });

                Assert.Empty(GameEntry.Data.AllianceSearchData.Alliances);
                Assert.Equal("A1", SDKController.GetInstance().AllianceId);
                Assert.Equal(2, SDKController.GetInstance().AllianceJob);
            }
        }

        /// <summary>
        /// Each leader answer here has result 1. Approving fires a message event; a rename or a new
        /// announcement shows the changed-success tip and fires one update each (two in all); a job
        /// change shows the operate-success tip and fires one info event. Kick-out and leave each
        /// open a one-button tip whose Sure is clicked, and after the kick-out's the info count
        /// reaches 2. Recruit fires AllianceRecruit with a cooldown of 0 on result 1, though that
        /// reply carries 60, and with the reply's 45 on result 2.
        /// </summary>
        [Fact]
        public void LeadersAnswersShowTheirTipsAndRefresh()
        {
            using (TestGame game = new TestGame())
            {
                List<CommonEventArgs> messages = Events(EventId.AllianceMessageResponse);
                List<CommonEventArgs> updated = Events(EventId.AllianceInfoUpdateResponse);
                List<CommonEventArgs> info = Events(EventId.AllianceInfoResponse);
                List<CommonEventArgs> recruit = Events(EventId.AllianceRecruit);

                game.Reply("alliance.approve.apply", new SCApproveApply { result = 1 });
                Assert.Single(messages);

                game.Reply("alliance.change.name", new SCChangeAllianceName { result = 1 });
                Assert.Equal("D_UI_ALLIANCE_CHANGED_SUCCESS", TakeShownTip());
                game.Reply("alliance.change.announce", new SCChangeAllianceAnnounce { result = 1 });
                Assert.Equal("D_UI_ALLIANCE_CHANGED_SUCCESS", TakeShownTip());
                Assert.Equal(2, updated.Count);

                game.Reply("alliance.modify.job", new SCModifyJob { result = 1 });
                Assert.Equal("D_UI_ALLIANCE_OPERATESUCCESS", TakeShownTip());
                Assert.Single(info);

                game.Reply("alliance.kick.out", new SCKickOut { result = 1 });
                Click("UI_Tips/OneButton/Sure");
                TestGame.RunUntil(() => info.Count == 2);

                game.Reply("alliance.leave", new SCLeaveAlliance { result = 1 });
                Click("UI_Tips/OneButton/Sure");

                game.Reply("alliance.recruit", new SCRecruit { result = 1, cdTime = 60 });
                game.Reply("alliance.recruit", new SCRecruit { result = 2, cdTime = 45 });
                Assert.Equal(new[] { 0, 45 }, recruit.ConvertAll(e => e.intData).ToArray());
            }
        }

        /// <summary>
        /// Failed results keep all data. A create with result -1 shows the name-taken tip on
        /// UI_Tips even though the reply carries an alliance. The result-0 replies after it store
        /// nothing, leave the one searched alliance, open no form 9999 or 1035 and fire none of the
        /// four collected events.
        /// </summary>
        [Fact]
        public void AFailedResultChangesNoData()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty);
                game.Reply("alliance.list", new SCAllianceList { list = { new PBAllianceInfo { id = "B2" } } });
                List<CommonEventArgs> events = Events(EventId.AllianceInfoResponse);
                GameEntry.Event.Subscribe(EventId.AllianceMessageResponse, (s, e) => events.Add((CommonEventArgs)e));
                GameEntry.Event.Subscribe(EventId.AllianceInfoUpdateResponse, (s, e) => events.Add((CommonEventArgs)e));
                GameEntry.Event.Subscribe(EventId.AllianceRecruit, (s, e) => events.Add((CommonEventArgs)e));

                game.Reply("alliance.create", new SCCreateAlliance { result = -1, allianceInfo = Alliance("A1", "Dawn") });
                Assert.Equal("D_Alliance_Nameexisted", Text("UI_Tips/Message"));
                Click("UI_Tips/OneButton/Sure");
                game.Reply("alliance.apply.join", new SCApplyJoin { result = 0 });
                game.Reply("alliance.approve.apply", new SCApproveApply { result = 0 });
                game.Reply("alliance.change.name", new SCChangeAllianceName { result = 0 });
                game.Reply("alliance.kick.out", new SCKickOut { result = 0 });
                game.Reply("alliance.modify.job", new SCModifyJob { result = 0 });
                game.Reply("alliance.recruit", new SCRecruit { result = 0, cdTime = 60 });

                Assert.Equal(string.Empty, GameEntry.Data.AllianceData.ID);
                Assert.Equal(string.Empty, GameEntry.Data.AllianceData.Name);
                Assert.Empty(GameEntry.Data.AllianceData.Members);
                Assert.Single(GameEntry.Data.AllianceSearchData.Alliances);
                Assert.False(GameEntry.UI.HasUIForm(9999));
                Assert.False(GameEntry.UI.HasUIForm(1035));
                Assert.Empty(events);
            }
        }

        /// <summary>
        /// Member 30003 is in the castle's tradeFriends, and the alliance tab then shows only
        /// 20002: neither the player nor 30003 appears, so Grid/1 does not exist, and the friend
        /// tab shows no active entry. Clicking the entry asks for confirmation; Sure sends a type-3
        /// CSTax for 20002 and closes form 2099, and the reply's reward (Tid 7) reaches the
        /// HomeTaxResponse event.
        /// </summary>
        [Fact]
        public void TradingWithAPartnerSendsTheTaxRequestAndItsReplyCarriesTheRewards()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, "A1");
                PBAllianceInfo alliance = Alliance("A1", "Dawn");
                alliance.members.Add(new PBAllianceMember { id = "30003", name = "Cleo", level = 20, modId = 1, job = 3 });
                game.Reply("alliance.info", new SCAllianceInfo { result = 1, info = alliance });
                SCCastle castle = new SCCastle { level = 1 };
                castle.tradeFriends.Add("30003");
                game.Reply("home.castle", castle);
                List<CommonEventArgs> taxes = Events(EventId.HomeTaxResponse);

                GameEntry.UI.OpenUIForm(2099, "Assets/Main/Prefabs/UI/UI_HomeFriend.prefab", "Default");
                Click("UI_HomeFriend/Tabs/Friend");
                Assert.False(Find("UI_HomeFriend/List/Grid/0").activeSelf);
                Click("UI_HomeFriend/Tabs/Alliance");
                Assert.Equal("Bors", Text("UI_HomeFriend/List/Grid/0/Name"));
                Assert.Equal("30", Text("UI_HomeFriend/List/Grid/0/Level"));
                Assert.Null(Find("UI_HomeFriend/List/Grid/1"));

                Click("UI_HomeFriend/List/Grid/0");
                Assert.Equal("D_UI_Homestead_TradingTip", Text("UI_Tips/Message"));
                Click("UI_Tips/TwoButton/Sure");

                CSTax sent = game.Request<CSTax>("home.castle.tax");
                Assert.Equal(3, sent.type);
                Assert.Equal("20002", sent.friendId);
                Assert.False(GameEntry.UI.HasUIForm(2099));

                SCTax reply = new SCTax { type = 3 };
                reply.rewardList.Add(new PBItemInfo { Tid = 7 });
                game.Reply("home.castle.tax", reply);

                SCTax received = (SCTax)Assert.Single(taxes).objectData;
                Assert.Equal(3, received.type);
                Assert.Equal(7, received.rewardList[0].Tid);
            }
        }

        /// <summary>
        /// Replies home.castle with one time for all three taxes (base, luxuries and trade) and an
        /// optional base count, so a single value decides how every tax time compares with the
        /// server time.
        /// </summary>
        private static void Castle(TestGame game, int level, long taxTime, int baseCount = 0)
        {
            game.Reply("home.castle", new SCCastle { level = level, @base = baseCount, baseTime = taxTime, luxuriesTime = taxTime, tradeTime = taxTime });
        }

        /// <summary>
        /// With server time 1000000, tax times of 2000000 keep the dot off, and 500000 lights it
        /// through checkBuildingTax. The assembly reply at level 1 and player level 9 are the same
        /// in both halves, so only the tax time changes.
        /// </summary>
        [Fact]
        public void HomeRedDotLightsForATaxReadyToCollect()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty, 9);
                GameEntry.Data.Time.serverTime = 1000000;
                game.Reply("home.assembly", new SCAssembly { level = 1 });
                Castle(game, 1, 2000000);
                Assert.False(UIHomeRedFlag.checkAllHomeFlag());

                Castle(game, 1, 500000);
                Assert.True(UIHomeRedFlag.checkBuildingTax());
                Assert.True(UIHomeRedFlag.checkAllHomeFlag());
            }
        }

        /// <summary>
        /// Player level 4 lights nothing. Level 5 lights checkBuildingUnLock with no level-up
        /// ready, so the unlock alone turns the home dot on.
        /// </summary>
        [Fact]
        public void HomeRedDotLightsForABuildingToUnlock()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty, 4);
                Assert.False(UIHomeRedFlag.checkAllHomeFlag());

                SignIn(game, string.Empty, 5);
                Assert.True(UIHomeRedFlag.checkBuildingUnLock());
                Assert.False(UIHomeRedFlag.checkAllBuildingLevelUp());
                Assert.True(UIHomeRedFlag.checkAllHomeFlag());
            }
        }

        /// <summary>
        /// With taxes not yet due (2000000 against 1000000), gold 4999 leaves the dot off. Gold
        /// 5000 lets building 1 level up but not building 2, and that lights the dot.
        /// </summary>
        [Fact]
        public void HomeRedDotLightsForABuildingToLevelUp()
        {
            using (TestGame game = new TestGame())
            {
                GameEntry.Data.Time.serverTime = 1000000;
                game.Reply("home.assembly", new SCAssembly { level = 1 });
                Castle(game, 1, 2000000);
                SignIn(game, string.Empty, 12, "4999");
                Assert.False(UIHomeRedFlag.checkAllHomeFlag());

                SignIn(game, string.Empty, 12, "5000");
                Assert.True(UIHomeRedFlag.checkBuildingLevelUp(1));
                Assert.False(UIHomeRedFlag.checkBuildingLevelUp(2));
                Assert.True(UIHomeRedFlag.checkAllHomeFlag());
            }
        }

        /// <summary>
        /// At player level 1 nothing is lit; adding one HomeQuest straight to the data lights the
        /// dot without any reply.
        /// </summary>
        [Fact]
        public void HomeRedDotLightsForANewQuest()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game, string.Empty, 1);
                Assert.False(UIHomeRedFlag.checkAllHomeFlag());

                GameEntry.Data.Home.HomeQuests.Add(new HomeQuest());
                Assert.True(UIHomeRedFlag.checkHaveNewOrCompleteQuest());
                Assert.True(UIHomeRedFlag.checkAllHomeFlag());
            }
        }
    }
}
