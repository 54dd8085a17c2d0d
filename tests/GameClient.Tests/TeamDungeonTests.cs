/*
 * Drives the team dungeon's screens against a loopback socket that plays the game server. A test
 * signs in, pushes framed protobuf messages with Reply, clicks widgets, reads what the client sent
 * with Request, and checks labels and GameEntry data. Team and Member build the team messages the
 * tests share: team "7001" on chapter 501, phase 50101. Request reads the next frame off the
 * socket and throws if its route differs, so expected requests must be read in the order the
 * client sends them. Most tests wrap their TestGame in using, so Dispose destroys the game's root
 * and stops the listener between tests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityGameFramework.Runtime;
using Xunit;
using Zalvevex;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The team dungeon: its chapters, a team joined, the team's lobby and fight, and invitations.
    /// </summary>
    public class TeamDungeonTests
    {
        /// <summary>
        /// The player's data with one hero besides the leader, as "player.get.info" brings it.
        /// </summary>
        private static void SignInWithHero(TestGame game)
        {
            // UserId "10001" and nick "Aria" match the member that Member builds for the player in
            // the teams below. The leader and Start-button assertions depend on which member
            // carries this id.
            PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", nick = "Aria", level = 12, country = "FR", modId = 1 };
            info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
            info.Heroes.Add(new PBHeroInfo { Id = "H1", Tid = 1, SkinId = 1, Level = 10, Star = 3 });
            game.Reply("player.get.info", info);
            // Reply already runs at least ten frames and 100 ms, but the hero list can still lag.
            // This waits until it holds exactly H1, because the leader card goes into Leader, not
            // Heroes. RunUntil throws TimeoutException after fifteen seconds.
            RunUntil(() => GameEntry.Data.User.Heroes.Count == 1);
        }

        private static PBTeamPlayer Member(string id, string name, bool leader, bool ready)
        {
            PBTeamPlayer player = new PBTeamPlayer { id = id, name = name, country = "FR", level = 12, modId = 1, leader = leader, sid = 1, ready = ready };
            // Only the leader gets a leader card, and its id is "L" plus the member id, for
            // example "L20002".
            if (leader)
            {
                player.leaderCard = new PBHeroInfo { Id = "L" + id, Tid = 1, SkinId = 1, Level = 12 };
            }

            return player;
        }

        private static PBPveTeamInfo Team(params PBTeamPlayer[] players)
        {
            // The 10 to 40 level range holds the level 12 that every sign-in here uses.
            PBPveTeamInfo team = new PBPveTeamInfo { id = "7001", difficulty = 1, chapterId = 501, phaseId = 50101, minLevel = 10, maxLevel = 40, privilege = 0 };
            team.players.AddRange(players);
            return team;
        }

        [Fact]
        public void AwakenChaptersListTheirChaptersAndJoiningATeamOpensItsLobby()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                // As the world map's team building opens them.
                UIManager.OpenTeamChapterForm(GameEnum.TeamChapterType.AwakenChapter);

                // The chapter form shows the awaken grid and leaves the hard grid hidden (the
                // assertions two lines down). The labels show their text keys unchanged, so the
                // keys are what the test compares.
                Transform grid = Find("UI_TeamChapter/AwakenChapter/ScrollView/Grid").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal("D_Chapter_Name_501", grid.GetChild(0).Find("Name").GetComponent<UILabel>().text);
                Assert.False(Find("UI_TeamChapter/HardChapter").activeSelf);
                Assert.Equal("D_UI_Awake_AwakeChapter", Text("UI_TeamChapter/TitleBar/Title"));
                Assert.Equal("D_UI_TeamTitle_Team", Text("UI_TeamChapter/ModeChange/Label"));

                // The second chapter is locked at this level, so clicking it raises the unlock tip
                // instead of opening anything.
                grid.GetChild(1).gameObject.SendMessage("OnClick");
                Assert.Equal("D_UI_Chapter_Unlockhardlevel", Text("UI_Tips/Message"));

                // A team row is built from its prefab by itself rather than through a form.
                // RefreshData is then called directly with a one-member team, so slot 2 stays
                // empty.
                GameObject row = Build("Assets/Main/Prefabs/UI/TeamItem.prefab");
                row.GetComponent<TeamItem>().RefreshData(Team(Member("20002", "Mia", true, true)), 3);
                Assert.Equal("D_Chapter_Nick_501 - D_Phase_Name_50101", row.transform.Find("ChapterName").GetComponent<UILabel>().text);
                Assert.False(row.transform.Find("Slots/2/User").gameObject.activeSelf);
                // Join sends "team.pve.join" carrying the row's team id; the Request below reads
                // it off the socket before the reply is pushed.
                row.transform.Find("Join").gameObject.SendMessage("OnClick");

                Assert.Equal("7001", game.Request<CSPveTeamJoin>("team.pve.join").id);
                game.Reply("team.pve.join", new SCPveTeamJoin { teamInfo = Team(Member("20002", "Mia", true, true), Member("10001", "Aria", false, false)) });
                // The lobby opens only after the join reply with two members arrives. Mia is the
                // leader and fills row 1; Aria fills row 2.
                RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));

                Assert.Equal("7001", GameEntry.Data.PVETeam.Id);
                Assert.Equal("Mia", Text("UI_OrganizeTeam/Members/1/Name"));
                Assert.Equal("Aria", Text("UI_OrganizeTeam/Members/2/Name"));
                // The row was built by the test itself rather than opened as a form, so the test
                // destroys it.
                UnityEngine.Object.DestroyImmediate(row);
            }
        }

        [Fact]
        public void LeaderKicksAssignsAHeroStartsAndLeaves()
        {
            using (TestGame game = new TestGame())
            {
                SignInWithHero(game);
                // No request is read first. A join reply pushed unasked still stores the team and
                // opens the lobby.
                game.Reply("team.pve.join", new SCPveTeamJoin { teamInfo = Team(Member("10001", "Aria", true, false), Member("20002", "Mia", false, true)) });
                RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));

                Assert.Equal("D_Chapter_Nick_501 - D_Phase_Name_50101", Text("UI_OrganizeTeam/Target"));
                Assert.Equal("8", Text("UI_OrganizeTeam/Cost"));
                Assert.Equal("D_PVE_Team_StartBattle", Text("UI_OrganizeTeam/Start/Label"));
                Assert.True(Find("UI_OrganizeTeam/Members/1/Leader").activeSelf);
                Assert.True(Find("UI_OrganizeTeam/Members/2/Ready").activeSelf);
                // Kick buttons appear on other members' rows only, because the signed-in player is
                // the leader. With two members, empty slot 3 shows.
                Assert.False(Find("UI_OrganizeTeam/Members/1/Kick").activeSelf);
                Assert.True(Find("UI_OrganizeTeam/Members/2/Kick").activeSelf);
                Assert.True(Find("UI_OrganizeTeam/Empty/3").activeSelf);

                // The kick request carries the kicked member's id. The row disappears only when
                // the server's update push brings the one-member team, after which slot 2 shows as
                // empty.
                Click("UI_OrganizeTeam/Members/2/Kick");
                Assert.Equal("20002", game.Request<CSPveTeamKick>("team.pve.kick").id);
                game.Reply("team.pve.update.push", new SCPveTeamUpdatePush { teamInfo = Team(Member("10001", "Aria", true, false)) });
                RunUntil(() => !Find("UI_OrganizeTeam/Members/2").activeSelf);
                Assert.True(Find("UI_OrganizeTeam/Empty/2").activeSelf);

                // Clicking the hero card sends the lineup at once. Its single entry carries hero
                // H1 with the op and position asserted below.
                Click("UI_OrganizeTeam/Heroes/ScrollView/Table/HeroCard");
                PBHeroTeam lineup = game.Request<CSPveTeamFightConfig>("team.pve.fight.config").heroTeam;
                Assert.Equal(1, lineup.Op);
                Assert.Equal("H1", lineup.Team[0].id);
                Assert.Equal(2, lineup.Team[0].pos);

                // As leader, Start asks the server to enter the fight for team "7001" instead of
                // toggling ready.
                Click("UI_OrganizeTeam/Start");
                Assert.Equal("7001", game.Request<CSEnterTeamFight>("battle.enter.team.fight").TeamId);
                Assert.True(GameEntry.Data.IsTeamLeader);

                // The leave request must be read off the socket before the reply is pushed. Only
                // the reply closes the lobby and clears the team id to empty.
                Click("UI_OrganizeTeam/Members/1/Leave");
                game.Request<CSPveTeamLeave>("team.pve.leave");
                game.Reply("team.pve.leave", new SCPveTeamLeave());
                RunUntil(() => !GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
                Assert.Equal(string.Empty, GameEntry.Data.PVETeam.Id);
            }
        }

        [Fact]
        public void TheLeadersStartTakesTheTeamIntoItsStageWhereAOneCrystalHeroAttacksPlainly()
        {
            // The level constructor goes through the full startup to the main screen. The battle
            // procedures below need that path.
            using (TestGame game = new TestGame(12))
            {
                GameObject scene = BattleTests.BuildBattleScene();
                // The finally block destroys the battle scene even when an assertion throws.
                try
                {
                    game.Reply("team.pve.join", new SCPveTeamJoin { teamInfo = Team(Member("10001", "Aria", true, false), Member("20002", "Mia", false, true)) });
                    TestGame.RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
                    Click("UI_OrganizeTeam/Start");
                    game.Request<CSEnterTeamFight>("battle.enter.team.fight");
                    // The fight message comes from the replies file, with its own team's crystals
                    // set to 1 before it is sent.
                    PBBattleInfo fight = TestGame.Example<PBBattleInfo>("battle.enter.team.fight");
                    fight.selfTeam.crystal = 1;
                    game.Reply("battle.enter.team.fight", fight);

                    // ProcedureChangeStage: the leader asks again once the screen is black, then
                    // the reply parked from the lobby plays.
                    Assert.Equal("7001", game.Request<CSEnterTeamFight>("battle.enter.team.fight").TeamId);
                    // The fight runs as a team battle, the lobby has closed, and the frames run
                    // until the skill-use procedure is current.
                    Assert.Equal((int)GameEnum.BATTLE.TEAM, GameEntry.Data.BattleData.BattleType);
                    Assert.False(GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
                    TestGame.RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureBattleUseSkill);
                    Assert.True(scene.transform.Find("stage/1").gameObject.activeSelf);
                    Assert.True(GameEntry.Entity.HasEntity(11));

                    // The hero's shipped tree: one crystal pays for no skill.
                    Assert.Equal(1, game.Request<CSBattleActionStart>("battle.action.start").Source);
                    // After the action-start reply, the hero's choice with one crystal comes back
                    // as the skill id asserted on the next line.
                    game.Reply("battle.action.start", TestGame.Example<SCBattleActionStartV2>("battle.action.start"));
                    Assert.Equal(99101, game.Request<CSChooseSkill>("battle.choose.skill").skillId);
                }
                finally
                {
                    UnityEngine.Object.DestroyImmediate(scene);
                }
            }
        }

        [Fact]
        public void MemberWhoIsNotTheLeaderHasNoStartButReady()
        {
            using (TestGame game = new TestGame())
            {
                SignInWithHero(game);
                // Aria is the second, non-leader member here, so Start reads as Ready and no kick
                // shows on the leader's row.
                game.Reply("team.pve.join", new SCPveTeamJoin { teamInfo = Team(Member("20002", "Mia", true, false), Member("10001", "Aria", false, false)) });
                RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));

                Assert.Equal("D_PVE_Team_ReadyButton", Text("UI_OrganizeTeam/Start/Label"));
                Assert.False(Find("UI_OrganizeTeam/Members/1/Kick").activeSelf);
                // For a member, Start sends a ready request with status 1. The label turns into
                // Cancel Ready only after the push marks Aria ready.
                Click("UI_OrganizeTeam/Start");

                Assert.Equal(1, game.Request<CSPveTeamFightReady>("team.pve.fight.ready").status);
                Assert.False(GameEntry.Data.IsTeamLeader);
                game.Reply("team.pve.update.push", new SCPveTeamUpdatePush { teamInfo = Team(Member("20002", "Mia", true, false), Member("10001", "Aria", false, true)) });
                RunUntil(() => Text("UI_OrganizeTeam/Start/Label") == "D_PVE_Team_CancelReady");
                Assert.True(Find("UI_OrganizeTeam/Members/2/Ready").activeSelf);

                // A kicked push closes the lobby and shows the kicked-out tip, with no request
                // from the client.
                game.Reply("team.pve.kicked.push", new SCPveTeamKickedPush());
                RunUntil(() => !GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
                Assert.Equal("D_PVE_Team_KickOutTeam", Text("UI_Tips/Message"));
            }
        }

        [Fact]
        public void ALobbyOpenedAgainAfterTheHeroListShrankStillShowsTheTeam()
        {
            using (TestGame game = new TestGame())
            {
                SignInWithHero(game);
                // The extract reply adds H2, so the hero list holds two heroes when the lobby
                // first opens.
                game.Reply("hero.extract", new SCHeroExtract { hero = new PBHeroInfo { Id = "H2", Tid = 1, SkinId = 1, Level = 8, Star = 3 } });
                game.Reply("team.pve.join", new SCPveTeamJoin { teamInfo = Team(Member("20002", "Mia", true, false), Member("10001", "Aria", false, false)) });
                RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));

                // The framework keeps a closed form and opens it again, here with one hero fewer.
                OrganizeTeamForm lobby = Find("UI_OrganizeTeam").GetComponent<OrganizeTeamForm>();
                // OnClose and OnOpen are called directly, as the framework's reuse of a closed
                // form does. Between them, signing in again brings the list back from two heroes
                // to one.
                lobby.OnClose(null);
                SignInWithHero(game);
                lobby.OnOpen(null);
                // One frame lets the reopened lobby refresh. The update push then settles its own
                // frames, so the label already reads Cancel Ready.
                Engine.Frame(0f);
                game.Reply("team.pve.update.push", new SCPveTeamUpdatePush { teamInfo = Team(Member("20002", "Mia", true, false), Member("10001", "Aria", false, true)) });
                Assert.Equal("D_PVE_Team_CancelReady", Text("UI_OrganizeTeam/Start/Label"));
            }
        }

        [Fact]
        public void LobbyOfAPlayerWithNoTeamClosesAtOnce()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                // After sign-in with no team joined, opening the lobby closes it again within the
                // call.
                UIManager.OpenOrganizeTeamForm();

                Assert.False(GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
            }
        }

        [Fact]
        public void InvitedFriendsAndAPushedInvitationJoinATeamThroughTheGameServer()
        {
            // This test neither pushes replies nor reads requests. Every reply it waits on comes
            // through StartedGame.
            using (new StartedGame())
            {
                // As the lobby's invite button opens it.
                UIManager.OpenFriendInvite();
                RunUntil(() => Find("UI_InviteFriend/ScrollView/Table").transform.childCount == 2);
                Assert.Equal("Noah", Text("UI_InviteFriend/ScrollView/Table/FriendInviteItem/Name"));
                Assert.Equal("15", Text("UI_InviteFriend/ScrollView/Table/FriendInviteItem/Level"));
                // The first friend row is selected before Invite. After sending, the invite form
                // closes and the invitation panel from Mia opens.
                Find("UI_InviteFriend/ScrollView/Table").transform.GetChild(0).gameObject.SendMessage("OnClick");
                Click("UI_InviteFriend/Invite");
                RunUntil(() => GameEntry.UI.HasUIForm(1029));
                Assert.False(GameEntry.UI.HasUIForm(UIFormId.InviteFriendForm));
                Assert.Equal("Mia", Text("UI_PveInvitePanel/Panel/PlayerName"));

                // Accepting the invitation joins Mia's team, with Aria as the second member.
                Click("UI_PveInvitePanel/Panel/Sure");
                RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
                Assert.Equal("Aria", Text("UI_OrganizeTeam/Members/2/Name"));

                // Ready is waited on through the label before Leave is clicked, and Leave then
                // closes the lobby.
                Click("UI_OrganizeTeam/Start");
                RunUntil(() => Text("UI_OrganizeTeam/Start/Label") == "D_PVE_Team_CancelReady");
                Click("UI_OrganizeTeam/Members/2/Leave");
                RunUntil(() => !GameEntry.UI.HasUIForm(UIFormId.OrganizeTeamForm));
            }
        }

        [Fact]
        public void InvitationClosesByItselfAfterTenSeconds()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                // The invitation panel is opened directly from a pushed invitation. It is still
                // open 9 seconds in and gone by 10.5 seconds (9 plus 1.5).
                UIManager.OpenPveInvitePanel(new SCPveTeamInvitePush { id = "20002", teamInfo = Team(Member("20002", "Mia", true, false)) });
                Engine.Frame(9f);
                Assert.True(GameEntry.UI.HasUIForm(1029));

                Engine.Frame(1.5f);
                Assert.False(GameEntry.UI.HasUIForm(1029));
            }
        }
    }
}
