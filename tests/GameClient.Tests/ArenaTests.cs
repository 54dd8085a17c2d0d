/*
 * Drives the arena and its lineup screens by UI clicks and object paths, with the test answering
 * the client's messages under each route name. Rival, OpenArena and SignIn build the data: SignIn
 * replies to "player.get.info" with a leader, three heroes and a type 3 lineup, and OpenArena
 * opens the arena and answers "arena.list" with two rivals. Most flows take the client's request
 * with Request and then answer it with Reply on the same route. Each test owns one TestGame in a
 * using block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The arena and its lineup editor, opened and touched as a player does, with the game server
    /// played by the test.
    /// </summary>
    public class ArenaTests
    {
        /// <summary>
        /// Country, modId and extrMedal are the same for every rival; the first test expects modId
        /// 2 as the "Head_2" avatar sprite and extrMedal 2 as an active Gain2 marker with Gain3
        /// hidden.
        /// </summary>
        private static PBArenaItem Rival(string id, string name, int pos, int level, bool win)
        {
            return new PBArenaItem { id = id, name = name, country = "DE", level = level, modId = 2, pos = pos, extrMedal = 2, win = win };
        }

        /// <summary>
        /// Opens the arena and answers its list with two rivals, the first already beaten.
        /// </summary>
        private static void OpenArena(TestGame game)
        {
            // The form is opened before the next line takes an "arena.list" request; only the
            // reply matters here, so the typed request is dropped.
            UIManager.OpenArenaForm();
            game.Request<CSArenaList>("arena.list");
            // The first test reads these back: pvpPower 4 as the "4/5" roll count, medal 12 as the
            // Gains text and rank 35 as the Rank text.
            SCArenaList list = new SCArenaList { pvpPower = 4, medal = 12, rank = 35 };
            // Bruno has win set, so Rival1 shows its Win marker and ABeatenRivalCantBeChosenAgain
            // expects its button disabled; a rival's pos is the panel it lands in, so Clara at pos
            // 2 fills Rival2.
            list.items.Add(Rival("r1", "Bruno", 1, 11, true));
            list.items.Add(Rival("r2", "Clara", 2, 14, false));
            game.Reply("arena.list", list);
        }

        /// <summary>
        /// Signs in with three heroes and a saved PVP defence lineup holding H2 at position 3.
        /// </summary>
        private static void SignIn(TestGame game)
        {
            // The leader is kept apart from Heroes; hero levels 10, 8 and 6 set the list order H1,
            // H2, H3 that the lineup tests click by cell.
            PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", nick = "Aria", level = 12, country = "FR", modId = 1 };
            info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12, OwnerName = string.Empty });
            info.Heroes.Add(new PBHeroInfo { Id = "H1", Tid = 1, SkinId = 1, Level = 10, Star = 3, OwnerName = string.Empty });
            info.Heroes.Add(new PBHeroInfo { Id = "H2", Tid = 1, SkinId = 1, Level = 8, Star = 2, OwnerName = string.Empty });
            info.Heroes.Add(new PBHeroInfo { Id = "H3", Tid = 1, SkinId = 1, Level = 6, Star = 1, OwnerName = string.Empty });
            // The type 3 lineup puts L1 at 1 and H2 at 3 and leaves slot 2 empty, which the
            // defence test fills.
            PBHeroTeam defence = new PBHeroTeam { type = 3 };
            defence.Team.Add(new HeroTeam { id = "L1", pos = 1 });
            defence.Team.Add(new HeroTeam { id = "H2", pos = 3 });
            info.Team.Add(defence);
            // The info is answered without first taking a request.
            game.Reply("player.get.info", info);
        }

        /// <summary>
        /// Flattens a lineup request into "id@pos" strings in the order sent, e.g. L1 at pos 1
        /// becomes "L1@1", so one array compare checks both the heroes and their slots.
        /// </summary>
        private static string[] Lineup(CSHeroTeam request)
        {
            List<string> lineup = new List<string>();
            foreach (HeroTeam hero in request.team.Team)
            {
                lineup.Add(hero.id + "@" + hero.pos);
            }

            return lineup.ToArray();
        }

        [Fact]
        public void ArenaShowsTheRivalsOfTheListReplyAndViewsTheOneChosen()
        {
            using (TestGame game = new TestGame())
            {
                // Signs in through TestGame's own method with 12, not this class's SignIn helper,
                // so no hero lineup is set up here.
                game.SignIn(12);
                OpenArena(game);

                Assert.Equal("Clara", Text("UI_Arena/Rivals/Rival2/Name"));
                Assert.Equal("14", Text("UI_Arena/Rivals/Rival2/Level"));
                Assert.Equal("Head_2", Find("UI_Arena/Rivals/Rival2/Avator/Icon").GetComponent<UISprite>().spriteName);
                Assert.True(Find("UI_Arena/Rivals/Rival2/Gains/Gain2").activeSelf);
                Assert.False(Find("UI_Arena/Rivals/Rival2/Gains/Gain3").activeSelf);
                Assert.True(Find("UI_Arena/Rivals/Rival1/Win").activeSelf);
                Assert.False(Find("UI_Arena/Rivals/Rival2/Win").activeSelf);
                // "4/5" is pvpPower 4 from the list reply.
                Assert.Equal("4/5", Text("UI_Arena/RollCount"));
                Assert.Equal("12", Text("UI_Arena/Gains"));
                Assert.Equal("35", Text("UI_Arena/Rank"));

                // A rival that isn't beaten sends "arena.view.player" with its own id, r2 here.
                Click("UI_Arena/Rivals/Rival2/Btn");
                Assert.Equal("r2", game.Request<CSArenaViewPlayer>("arena.view.player").id);
            }
        }

        [Fact]
        public void ABeatenRivalCantBeChosenAgain()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                OpenArena(game);

                Click("UI_Arena/Rivals/Rival1/Btn");
                Click("UI_Arena/Rivals/Rival2/Btn");

                // The first request the game sends after both touches is for the rival not beaten.
                Assert.Equal("r2", game.Request<CSArenaViewPlayer>("arena.view.player").id);
                // The beaten rival's button is left in the Disabled state.
                Assert.Equal(UIButtonColor.State.Disabled, Find("UI_Arena/Rivals/Rival1/Btn").GetComponent<UIButton>().state);
            }
        }

        [Fact]
        public void TheLineupAgainstARivalSendsTheHeroesChosenAndItsReplyStartsTheFight()
        {
            using (TestGame game = new TestGame())
            {
                // This class's SignIn is used so the hero list holds H1 to H3 and the leader L1.
                SignIn(game);
                OpenArena(game);
                Click("UI_Arena/Rivals/Rival2/Btn");
                // The view request's contents aren't checked; its reply gives the rival's leader
                // and two heroes.
                game.Request<CSArenaViewPlayer>("arena.view.player");
                // The leader's level 14 goes under Leader, and the two heroes fill Pos2 and Pos3
                // in the order added, with levels 13 and 11.
                SCArenaViewPlayer view = new SCArenaViewPlayer { id = "r2", leaderHeroes = new PBLeaderHeroes { leader = new PBHeroInfo { Id = "L9", Tid = 1, SkinId = 1, Level = 14, OwnerName = string.Empty } } };
                view.leaderHeroes.heroes.Add(new PBHeroInfo { Id = "H91", Tid = 16001, SkinId = 16001, Level = 13, Star = 3, OwnerName = string.Empty });
                view.leaderHeroes.heroes.Add(new PBHeroInfo { Id = "H92", Tid = 16002, SkinId = 16002, Level = 11, Star = 2, OwnerName = string.Empty });
                game.Reply("arena.view.player", view);

                Assert.Equal("Clara", Text("PVPbattle/Other/Name"));
                Assert.Equal("14", Text("PVPbattle/Other/Leader/Head/Level"));
                Assert.Equal("13", Text("PVPbattle/Other/Pos2/Head/Level"));
                Assert.Equal("11", Text("PVPbattle/Other/Pos3/Head/Level"));
                // The list is the player's heroes by level, the highest first.
                Click("PVPbattle/Heroes/List/2/2");
                // H3, clicked first from cell 2, took slot 2; H1 from cell 0 takes the next slot,
                // 3, so with L1 fixed at 1 the request below is L1@1, H3@2, H1@3.
                Click("PVPbattle/Heroes/List/0/0");
                Assert.Equal("H3", Find("PVPbattle/Me/Slot2").GetComponent<SelectedHeroWrapper>().HeroId);
                List<string> fights = new List<string>();
                // The subscription is made before Fight is clicked so the challenge event is
                // caught; each event's stringData is recorded.
                GameEntry.Event.Subscribe(EventId.FightChallenge, (sender, e) => fights.Add(((CommonEventArgs)e).stringData));
                Click("PVPbattle/Fight");

                // The attack lineup is sent with type 2, apart from the defence's type 3.
                CSHeroTeam request = game.Request<CSHeroTeam>("battlearray.edit");
                Assert.Equal(2, request.team.type);
                Assert.Equal(new[] { "L1@1", "H3@2", "H1@3" }, Lineup(request));

                // The reply echoes the sent heroes under type 2; the fight event and the stored
                // lineup are checked only after it.
                PBHeroTeam saved = new PBHeroTeam { type = 2 };
                saved.Team.AddRange(request.team.Team);
                game.Reply("battlearray.edit", new SCHeroTeam { team = saved });
                Assert.Equal(new[] { "PVP|1|2" }, fights);
                // HeroTeams is read by the lineup type, 2, and holds all three heroes.
                Assert.Equal(3, GameEntry.Data.User.HeroTeams[2].Heros.Count);
                // Form 1053, the id the later tests open with the PVPbattle prefab, is expected
                // closed once the fight is under way.
                Assert.False(GameEntry.UI.HasUIForm(1053));
            }
        }

        [Fact]
        public void TheDefenceLineupOpensWithoutARivalAndSavesTheSavedLineupChanged()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game);
                OpenArena(game);
                // The Defense button opens the BattleHero screen loaded with the saved type 3
                // lineup, so H2 sits in slot 3 and there is no Other panel.
                Click("UI_Arena/Defense");

                Assert.Equal("H2", Find("BattleHero/Me/Slot3").GetComponent<SelectedHeroWrapper>().HeroId);
                Assert.Null(Find("BattleHero/Other"));
                // H1, highest in level and so in cell 0/0, fills the empty slot 2, giving L1@1,
                // H1@2, H2@3.
                Click("BattleHero/Heroes/List/0/0");
                Click("BattleHero/Save");

                CSHeroTeam request = game.Request<CSHeroTeam>("battlearray.edit");
                Assert.Equal(3, request.team.type);
                Assert.Equal(new[] { "L1@1", "H1@2", "H2@3" }, Lineup(request));
                // These forms are checked right after the request, with no reply given.
                Assert.False(GameEntry.UI.HasUIForm(1053));
                Assert.True(GameEntry.UI.HasUIForm(1052));

                // The ladder's defence (its screen is not in the client) on the rival lineup's
                // screen: no rival is shown and the lineup is saved as the ladder's.
                GameEntry.UI.OpenUIForm(1053, "Assets/Main/Prefabs/UI/UI_PVP/PVPbattle.prefab", "Default", "DefenseChallenge");
                Assert.Null(Text("PVPbattle/Other/Name"));
                Assert.False(Find("PVPbattle/Me/Rank").activeSelf);
                Click("PVPbattle/Heroes/List/0/0");
                Click("PVPbattle/Fight");
                // Saving in this mode sends type 4 rather than the arena defence's 3.
                Assert.Equal(4, game.Request<CSHeroTeam>("battlearray.edit").team.type);
            }
        }

        [Fact]
        public void TheLaddersPushesFillItsDataAndARankRewardLightsTheMainScreensPvpDot()
        {
            // The main screen is read right after the constructor that takes 12.
            using (TestGame game = new TestGame(12))
            {
                Assert.False(Find("UI_Main/Functions/PVP/RedDot").activeSelf);
                SCChallengeViewFightResults reports = new SCChallengeViewFightResults();
                reports.results.Add(new PBChallengeFightResult());

                // These three are pushes: each is answered with no request taken first.
                game.Reply("challenge.tip", new SCChallengeTip { rankReward = true });
                game.Reply("challenge.list", new SCChallengeList { currentRank = 7, lockStart = 100, lockEnd = 200 });
                game.Reply("challenge.view.fight.results", reports);

                // Only rankReward was set, which is enough for the PVP dot; ScoreReward stays
                // false.
                Assert.True(Find("UI_Main/Functions/PVP/RedDot").activeSelf);
                Assert.True(GameEntry.Data.ChallengeTipData.Rankreward);
                Assert.False(GameEntry.Data.ChallengeTipData.ScoreReward);
                Assert.Equal(7, GameEntry.Data.ChallengeMisc.CurrentRank);
                // lockStart and lockEnd are stored as sent, so LockEnd reads back 200.
                Assert.Equal(200, GameEntry.Data.ChallengeMisc.LockEnd);
                Assert.Single(GameEntry.Data.ChallengeReports.Reports);
            }
        }

        [Fact]
        public void DuringTheLadderSettlementALineupIsSavedButNoFightStarts()
        {
            using (TestGame game = new TestGame())
            {
                SignIn(game);
                // A lock window from 0 to long.MaxValue covers any non-negative clock the client
                // compares against, which puts the ladder in the settlement the later tip names.
                game.Reply("challenge.list", new SCChallengeList { currentRank = 7, lockStart = 0, lockEnd = long.MaxValue });
                // A rival with From set to Challenge and an empty hero list opens the lineup
                // screen against a ladder rival; Rank 6 is one above the player's 7.
                ArenaTeamEditor.EnemyInfo rival = new ArenaTeamEditor.EnemyInfo { From = ArenaTeamEditor.EEnemyFrom.Challenge, Id = "c1", Name = "Uma", Rank = 6, Heros = new List<HeroData>() };
                GameEntry.UI.OpenUIForm(1053, "Assets/Main/Prefabs/UI/UI_PVP/PVPbattle.prefab", "Default", rival);
                // The rank label is an untranslated key ending in the current rank, 7.
                Assert.Equal("D_UI_Challenge_Rank7", Text("PVPbattle/Me/Rank"));
                List<string> fights = new List<string>();
                GameEntry.Event.Subscribe(EventId.FightChallenge, (sender, e) => fights.Add(((CommonEventArgs)e).stringData));
                Click("PVPbattle/Heroes/List/0/0");
                Click("PVPbattle/Fight");

                CSHeroTeam request = game.Request<CSHeroTeam>("battlearray.edit");
                // A lineup against a ladder rival is sent with type 4.
                Assert.Equal(4, request.team.type);
                PBHeroTeam saved = new PBHeroTeam { type = 4 };
                saved.Team.AddRange(request.team.Team);
                game.Reply("battlearray.edit", new SCHeroTeam { team = saved });

                // After the reply no fight event is fired, the settlement tip is shown instead and
                // form 1053 stays open.
                Assert.Empty(fights);
                Assert.Equal("D_UI_Challenge_Settlement", Text("UI_ShownTips/Message"));
                Assert.True(GameEntry.UI.HasUIForm(1053));
            }
        }
    }
}
