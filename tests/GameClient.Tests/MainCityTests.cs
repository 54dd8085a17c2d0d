/*
 * Tests drive the game client through the TestGame harness: they sign in or start a game, register
 * canned server replies, build scene objects by hand, then click, fire events or advance time.
 * They assert on label text, open forms, stored local data and requests the client sent.
 * BuildWorldMap and Clear are used as a pair inside a TestGame block, so each world-map test
 * starts from a fresh map. SignInNewPlayer and Phases supply the player and chapter replies that
 * the map reads when it is entered.
 */
using System;
using System.IO;
using Player;
using UnityEngine;
using UnityGameFramework.Runtime;
using Xunit;
using Zalvevex.RPG.GameClient;
using EventId = Zalvevex.RPG.GameClient.EventId;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;
using Object = UnityEngine.Object;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The main screen and its buttons, the world map (its scene objects built as the scene holds
    /// them) and the shared widgets.
    /// </summary>
    public class MainCityTests
    {
        /// <summary>
        /// The world map's scene: the map's decoration (entity GetWorldSceneDec, from its
        /// prefab), the clouds over the chapters ("01", "02"), and the map's root with its
        /// camera and ChapterMap.
        /// </summary>
        private static GameObject BuildWorldMap()
        {
            // Showing the decoration under the id from EntityIdManager lets later steps find it
            // again by that same id, through GetEntity to tap its buildings and through HideEntity
            // in Clear.
            GameEntry.Entity.ShowEntity<Empty>(EntityIdManager.GetWorldSceneDec(), "Assets/Main/Prefabs/WorldMap/WorldMapDec.prefab", "Default");
            GameObject clouds = new GameObject("Clouds");
            LaunchScene.Child(clouds, "01/Piece");
            LaunchScene.Child(clouds, "02/Piece");
            // Both chapter clouds start inactive, so any cloud found active afterwards was
            // switched on by the map.
            clouds.transform.Find("01").gameObject.SetActive(false);
            clouds.transform.Find("02").gameObject.SetActive(false);

            GameObject map = new GameObject("WorldMap");
            // The map stays inactive while its camera child and ChapterMap are added, so
            // ChapterMap's startup runs only on activation, with the camera already in place.
            map.SetActive(false);
            LaunchScene.Child(map, "WorldMapCamera").AddComponent<UICamera>();
            map.AddComponent<ChapterMap>();
            map.SetActive(true);
            return map;
        }

        /// <summary>
        /// Undoes BuildWorldMap. It destroys the map and clouds at once rather than at frame end,
        /// so a later GameObject.Find("Clouds") cannot pick up this test's clouds, and it hides the
        /// decoration entity.
        /// </summary>
        private static void Clear(GameObject map)
        {
            Object.DestroyImmediate(map);
            Object.DestroyImmediate(GameObject.Find("Clouds"));
            GameEntry.Entity.HideEntity(EntityIdManager.GetWorldSceneDec());
        }

        /// <summary>
        /// Signs in a player of its own, so that the marks the map keeps for each player start
        /// blank; returns the player's id.
        /// </summary>
        private static string SignInNewPlayer(TestGame game)
        {
            // The "N" format gives 32 hex digits with no hyphens. A fresh id means keys such as
            // "newest.chapter_" + userId have never been stored.
            string userId = Guid.NewGuid().ToString("N");
            PBPlayerInfo info = new PBPlayerInfo { UserId = userId, nick = "Aria", level = 12, country = "FR" };
            info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
            game.Reply("player.get.info", info);
            return userId;
        }

        /// <summary>
        /// Builds a chapter reply with one entry per phase, each at 3 stars. With no arguments, the
        /// chapter list is empty.
        /// </summary>
        private static SCChapter Phases(params int[] phases)
        {
            SCChapter chapters = new SCChapter();
            foreach (int phase in phases)
            {
                chapters.chapters.Add(new PBChapterInfo { phase = phase, star = 3 });
            }

            return chapters;
        }

        [Fact]
        public void TheMainScreenAtTheStartShowsThePlayerAndItsButtonsOpenTheirScreens()
        {
            using (new StartedGame())
            {
                Assert.Equal("Aria", Text("UI_Main/Header/Name"));
                Assert.Equal("Lv.12", Text("UI_Main/Header/Level"));
                Assert.Equal(0.4f, Find("UI_Main/Header/Exp").GetComponent<UIProgressBar>().value);
                Assert.Equal("Head_1", Find("UI_Main/Header/Avator/Icon").GetComponent<UISprite>().spriteName);
                Assert.Equal("Flag_FR", Find("UI_Main/Header/Country/Icon").GetComponent<UISprite>().spriteName);
                // The title bar appears only after later frames, so frames are pumped until it
                // exists before its counts are read.
                RunUntil(() => Find("UI_Main/PublicTitle/TitleBar") != null);
                Assert.Equal("56", Text("UI_Main/PublicTitle/TitleBar/Currencies/Energy/Count"));
                Assert.Equal("15000", Text("UI_Main/PublicTitle/TitleBar/Currencies/Gold/Count"));
                Assert.Equal("320", Text("UI_Main/PublicTitle/TitleBar/Currencies/Diamond/Count"));
                Assert.True(Find("UI_Main/Functions/Summon/RedDot").activeSelf);
                Assert.True(Find("UI_Main/Adventure/Tips").activeSelf);
                Assert.False(Find("UI_Main/Functions/OpenDragonHead").activeSelf);
                // Closing and then reopening the dragon head swaps which of the two buttons is
                // active each time.
                Click("UI_Main/Functions/CloseDragonHead");
                Assert.True(Find("UI_Main/Functions/OpenDragonHead").activeSelf);
                Click("UI_Main/Functions/OpenDragonHead");
                Assert.True(Find("UI_Main/Functions/CloseDragonHead").activeSelf);
                Assert.False(Find("UI_Main/Functions/OpenDragonHead").activeSelf);

                Click("UI_Main/Chat");
                Assert.True(GameEntry.UI.HasUIForm(UIFormId.ChatForm, "Default"));

                Click("UI_Main/Header/Setting");
                Assert.True(GameEntry.UI.HasUIForm(2015, "Default"));
            }
        }

        [Fact]
        public void AFunctionButtonBelowItsLevelGivesItsTipAndOpensNothing()
        {
            using (new StartedGame())
            {
                // Precondition: function 1039 is still off for the starting player, so the click
                // below must take the locked path.
                Assert.False(GameEntry.FunctionOn.FunOn("1039"));

                Click("UI_Main/Functions/PVP");

                Assert.Equal("D_Function_Close_1039", Text("UI_Tips/Message"));
                Assert.False(GameEntry.UI.HasUIForm(1039));
            }
        }

        [Fact]
        public void TheArenaCharacterOfTheCityOpensTheArenaOnceItsLevelIsReached()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameObject city = new GameObject("MainCity");
                // This uses the same build-inactive-then-activate order as BuildWorldMap, so
                // MainSceneController starts with the stance and NPC children already present.
                city.SetActive(false);
                LaunchScene.Child(city, "Stance/Protagonist_Pos");
                LaunchScene.Child(city, "Stance/StoryNPC_Pos");
                LaunchScene.Child(city, "NPC/" + MainSceneController.FunctionNPC_Arena + "/LablePos");
                LaunchScene.Child(city, "NPC/" + MainSceneController.FunctionNPC_Arena).AddComponent<GameObjectClickEvent>();
                city.AddComponent<MainSceneController>();
                city.SetActive(true);

                // SendMessage("OnClick") stands in for a tap on the object's GameObjectClickEvent.
                // The frame that follows lets the resulting handlers run.
                city.transform.Find("NPC/" + MainSceneController.FunctionNPC_Arena).gameObject.SendMessage("OnClick");
                Engine.Frame(0f);

                Assert.True(GameEntry.UI.HasUIForm(1052, "Default"));
                // Checks that opening the arena also sent an "arena.list" request to the server.
                game.Request<CSArenaList>("arena.list");
                Object.DestroyImmediate(city);
            }
        }

        [Fact]
        public void EnteringTheWorldMapRevealsTheNewestChapterAndPlaysTheClearedChaptersStory()
        {
            using (TestGame game = new TestGame())
            {
                string userId = SignInNewPlayer(game);
                game.Reply("chapter.get.all", Phases(101, 102));
                GameObject map = BuildWorldMap();

                // Entering is signalled only by this event; the map reacts to it rather than to
                // its own activation.
                GameEntry.Event.Fire(EventId.ProcedureInstanceOnEnter, new CommonEventArgs((int)EventId.ProcedureInstanceOnEnter));
                // Game time is advanced 1.1 seconds before checking the state the map settles
                // into.
                Wait(1.1f);

                Assert.Equal(new Vector3(30, 0, 40), map.transform.position);
                Transform clouds = GameObject.Find("Clouds").transform;
                Assert.True(clouds.Find("01").gameObject.activeSelf);
                // Cloud 01 is switched on, but its Piece is hidden, while cloud 02's Piece is
                // visible in the hierarchy.
                Assert.False(clouds.Find("01/Piece").gameObject.activeSelf);
                Assert.True(clouds.Find("02/Piece").gameObject.activeInHierarchy);
                // The defaults -1 and 0 are returned for unset keys, so these asserts fail if the
                // map stored nothing for this player.
                Assert.Equal(1, CommonUtils.GetLocalData("newest.chapter_" + userId, -1));
                Assert.Equal(1, CommonUtils.GetLocalData("chapter.clear.story_" + userId, 0));
                Assert.True(GameEntry.UI.HasUIForm(UIFormId.GameGradingForm));
                Clear(map);
            }
        }

        [Fact]
        public void EnteringTheWorldMapBelowTheFirstChaptersLevelLeavesEveryChapterUnderItsCloud()
        {
            using (TestGame game = new TestGame())
            {
                // A level-0 player with no cleared chapters.
                game.SignIn(0);
                game.Reply("chapter.get.all", Phases());
                GameObject map = BuildWorldMap();

                GameEntry.Event.Fire(EventId.ProcedureInstanceOnEnter, new CommonEventArgs((int)EventId.ProcedureInstanceOnEnter));
                Wait(0.4f);

                Transform clouds = GameObject.Find("Clouds").transform;
                Assert.True(clouds.Find("01").gameObject.activeSelf);
                Assert.True(clouds.Find("02").gameObject.activeSelf);
                Clear(map);
            }
        }

        [Fact]
        public void ChoosingABuildingOpensItsChapterOrTheTeamChaptersAndALockedChapterGivesItsTip()
        {
            using (TestGame game = new TestGame())
            {
                SignInNewPlayer(game);
                game.Reply("chapter.get.all", Phases(101, 102));
                GameObject map = BuildWorldMap();
                // The chapter form cannot load its prefab here, and the failure is written to the
                // console. Console output is captured so the log can serve as proof that the open
                // was attempted.
                TextWriter console = Console.Out;
                StringWriter log = new StringWriter();
                // Synchronized wraps the writer so writes from any thread are serialized.
                Console.SetOut(TextWriter.Synchronized(log));
                try
                {
                    // Taps the chapter 1 building on the decoration entity shown by BuildWorldMap.
                    GameEntry.Entity.GetEntity(EntityIdManager.GetWorldSceneDec()).transform.Find("Build/Worldmap_01").gameObject.SendMessage("OnClick");
                    Wait(0.4f);

                    Assert.Equal(new Vector3(30, 0, 40), map.transform.position);
                    Assert.Equal(1, GameEntry.Data.BattleData.LastChapterId);
                    Assert.Contains("Open UI form '2012' failure: can not load 'Assets/Main/Prefabs/UI/UI_Chapter.prefab'.", log.ToString());

                    // The event argument 2 picks chapter 2, which the test expects to be locked
                    // for this player. The tip appears while the map position and LastChapterId
                    // stay at their chapter 1 values.
                    GameEntry.Event.Fire(EventId.OnChapterClick, new CommonEventArgs((int)EventId.OnChapterClick, 2));
                    Wait(0.4f);

                    Assert.Equal("D_UI_Chapter_Unlock", Text("UI_Tips/Message"));
                    Assert.Equal(new Vector3(30, 0, 40), map.transform.position);
                    Assert.Equal(1, GameEntry.Data.BattleData.LastChapterId);

                    // No time is advanced here: the awaken building's form 1063 is expected to be
                    // open right after the tap.
                    GameEntry.Entity.GetEntity(EntityIdManager.GetWorldSceneDec()).transform.Find("Build/Worldmap_Awaken").gameObject.SendMessage("OnClick");
                    Assert.True(GameEntry.UI.HasUIForm(1063, "Default"));
                }
                finally
                {
                    // Runs even when an assertion fails, so the real console is restored and the
                    // map is removed for later tests.
                    Console.SetOut(console);
                    Clear(map);
                }
            }
        }

        [Fact]
        public void TheCurrencyBarLoadsUnderItsScreenShowsThePlayersCurrenciesAndCloses()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameObject screen = new GameObject("Screen");
                // All fields are set before the first frame, since the bar is built under "Screen"
                // during Engine.Frame and reads them then.
                UIPublicTitle title = screen.AddComponent<UIPublicTitle>();
                title.mTitleName = "D_UI_Arena";
                title.PvpToken = true;
                bool closed = false;
                title.onCloseClick = new EventDelegate(() => closed = true);
                title.ShowCloseButton = true;
                Engine.Frame(0f);

                Transform bar = screen.transform.Find("TitleBar");
                Assert.Equal("D_UI_Arena", bar.Find("Title").GetComponent<UILabel>().text);
                Assert.True(bar.Find("Currencies/PvpToken").gameObject.activeSelf);
                // The PvP token shows without its Add button, Summon1 is hidden and Gold keeps its
                // Add button.
                Assert.False(bar.Find("Currencies/PvpToken/Add").gameObject.activeSelf);
                Assert.False(bar.Find("Currencies/Summon1").gameObject.activeSelf);
                Assert.True(bar.Find("Currencies/Gold/Add").gameObject.activeSelf);

                PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", level = 12, Gold = "15000", Diamond = "320", Power = 56, Medal = "7" };
                // The reply alone updates the counts, with no frame in between. Energy shows the
                // Power value of 56.
                game.Reply("player.get.info", info);
                Assert.Equal("15000", bar.Find("Currencies/Gold/Count").GetComponent<UILabel>().text);
                Assert.Equal("320", bar.Find("Currencies/Diamond/Count").GetComponent<UILabel>().text);
                Assert.Equal("56", bar.Find("Currencies/Energy/Count").GetComponent<UILabel>().text);
                Assert.Equal("7", bar.Find("Currencies/PvpToken/Count").GetComponent<UILabel>().text);

                // The Close tap runs the onCloseClick delegate, which sets closed.
                bar.Find("Close").gameObject.SendMessage("OnClick");
                Assert.True(closed);
                Object.DestroyImmediate(screen);
            }
        }

        [Fact]
        public void ACountryWithoutItsFlagInTheAtlasShowsTheUnitedNationsFlag()
        {
            using (TestGame game = new TestGame())
            {
                GameObject entry = Build("Assets/Main/Prefabs/UI/CountryIcon.prefab");
                CountryIcon country = entry.GetComponent<CountryIcon>();
                UISprite icon = entry.transform.Find("Icon").GetComponent<UISprite>();

                country.SetCountry("FR");
                Assert.Equal("Flag_FR", icon.spriteName);

                // "US" has no flag sprite, so the icon falls back to Flag_UN.
                country.SetCountry("US");
                Assert.Equal("Flag_UN", icon.spriteName);
                Object.DestroyImmediate(entry);
            }
        }

        [Fact]
        public void ADrawCallContainerHasAPlaceholderMaterialOnlyWhileItsRendererHasOne()
        {
            // No TestGame is used here; the test touches only plain objects and the container.
            GameObject effect = new GameObject("Effect");
            Renderer renderer = effect.AddComponent<Renderer>();
            UIDCContainer container = effect.AddComponent<UIDCContainer>();
            // The container has no material while its renderer has none.
            Assert.Null(container.material);

            renderer.material = new Material { name = "Fire" };
            container.UpdateRenderers();

            // The placeholder takes the renderer material's name behind the prefix "Fake ", so
            // "Fire" becomes "Fake Fire".
            Assert.Equal("Fake Fire", container.material.name);
            Object.DestroyImmediate(effect);
        }
    }
}
