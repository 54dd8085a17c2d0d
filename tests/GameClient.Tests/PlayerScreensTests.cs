/*
 * Drives the player's own screens through TestGame. Each test signs in or starts the game, opens a
 * form through UIManager or a click on a named widget path, and asserts on labels, sprites, saved
 * local data, sent requests and fired events. Outgoing requests are checked with game.Request and
 * answers injected with game.Reply, so most round trips run without a server. The avatar test uses
 * StartedGame instead and waits for the game service's answers. Closed forms are checked by their
 * id through HasUIForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;
using Object = UnityEngine.Object;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The player's own screens: settings, avatar, rating and support, the notice, item tips.
    /// </summary>
    public class PlayerScreensTests
    {
        [Fact]
        public void SettingsShowThePlayerAndFiveAgreementTapsStartANewGame()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                UIManager.OpenSetting();

                Assert.Equal("Aria", Text("UI_Setting/Info/NickName"));
                Assert.Equal("10001", Text("UI_Setting/Info/UserId"));
                Assert.Equal("Lv.12", Text("UI_Setting/Info/LevelBar/LevelLabel"));
                // Five taps on Agreement are what bring up the new-game prompt checked next.
                for (int i = 0; i < 5; i++)
                {
                    Click("UI_Setting/Functions/Agreement");
                }

                Assert.Equal("New Game?", Text("UI_Tips/Message"));
                Click("UI_Tips/TwoButton/Sure");
                // Confirming the prompt must send a CSBundled request on the player.bundled route.
                game.Request<CSBundled>("player.bundled");
            }
        }

        [Fact]
        public void QualityChosenIsSavedAndShownNextTime()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                UIManager.OpenSetting();
                Click("UI_Setting/Functions/Quality");
                Click("UI_Setting/Screen/Low");
                Click("UI_Setting/Screen/Ensure");
                Click("UI_Setting/Exit");
                UIManager.OpenSetting();

                // GetInt's default of 2 would show if nothing had been saved; choosing Low and
                // confirming stores 0.
                Assert.Equal(0, PlayerPrefs.GetInt("QualityLevel", 2));
                // Reopening the settings reads the saved level back into the Low toggle.
                Assert.True(Find("UI_Setting/Screen/Low").GetComponent<UIToggle>().value);
            }
        }

        [Fact]
        public void SoundSwitchWritesItsKeyAndTheScreenReadsIt()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                List<object> switched = new List<object>();
                GameEntry.Event.Subscribe(EventId.SoundSwitch, (s, e) => switched.Add(((CommonEventArgs)e).objectData));
                // The sound flag is read first so the test holds whichever way it starts;
                // "psk.effect" reads as true when unset.
                bool before = CommonUtils.GetLocalData("psk.effect", true);
                UIManager.OpenSetting();
                Assert.Equal(before, Find("UI_Setting/Sound/On").activeSelf);

                Click("UI_Setting/Sound");
                Click("UI_Setting/Exit");
                UIManager.OpenSetting();

                Assert.Equal(!before, CommonUtils.GetLocalData("psk.effect", true));
                Assert.Equal(!before, Find("UI_Setting/Sound/On").activeSelf);
                // The sound effect group's Mute is the opposite of the stored flag, so after one
                // toggle it equals the old value.
                Assert.Equal(before, GameEntry.Sound.GetSoundGroup(ESoundGroup.SoundEffect.ToString()).Mute);
                // Exactly one SoundSwitch event is raised, and it carries the new value.
                Assert.Equal(new object[] { !before }, switched);
            }
        }

        [Fact]
        public void ChangeNameOpensItsBoxAndTheReplyReachesTheNameLabel()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                UIManager.OpenSetting();
                // Console output is captured around the click, and the logged failure for form
                // '2016' shows the click asked for the name box; the console is restored before
                // asserting.
                TextWriter console = Console.Out;
                StringWriter log = new StringWriter();
                Console.SetOut(log);
                Click("UI_Setting/Info/ChangeName");
                Console.SetOut(console);
                Assert.Contains("Open UI form '2016' failure", log.ToString());

                // The reply alone updates both the user data and the label on the settings form
                // that is already open.
                game.Reply("player.change.name", new SCChangeName { PlayerInfo = new PBPlayerInfo { UserId = "10001", nick = "Bryn", level = 12 } });

                Assert.Equal("Bryn", GameEntry.Data.User.Nick);
                Assert.Equal("Bryn", Text("UI_Setting/Info/NickName"));
            }
        }

        [Fact]
        public void AvatarChosenOnTheWayFromTheMainScreenIsSentAndReachesBothScreens()
        {
            using (new StartedGame())
            {
                Click("UI_Main/Header/Setting");
                Assert.Equal("Aria", Text("UI_Setting/Info/NickName"));
                Click("UI_Setting/Info/Avator");
                Click("UI_Setting/PhotoMenu/HeroIcon");
                // The avatar list comes from the game service, so the grid is polled until its two
                // entries have arrived.
                TestGame.RunUntil(() => Find("UI_ChooseHeroIcon/Scroll/Grid").transform.childCount == 2);

                Transform grid = Find("UI_ChooseHeroIcon/Scroll/Grid").transform;
                Assert.Equal("Head_1", grid.GetChild(0).Find("Icon").GetComponent<UISprite>().spriteName);
                // SendMessage("OnClick") calls the grid item's click handler directly, choosing
                // the second avatar.
                grid.GetChild(1).gameObject.SendMessage("OnClick");
                Click("UI_ChooseHeroIcon/OK");
                // After ModId becomes 2 from the server's answer, one more frame delivers the
                // events that refresh both headers and show the success tip.
                TestGame.RunUntil(() => GameEntry.Data.User.ModId == 2);
                Engine.Frame(0f);

                Assert.False(GameEntry.UI.HasUIForm(1059));
                Assert.Equal("Head_2", Find("UI_Setting/Info/Avator/Icon").GetComponent<UISprite>().spriteName);
                Assert.Equal("Head_2", Find("UI_Main/Header/Avator/Icon").GetComponent<UISprite>().spriteName);
                Assert.Equal("D_UI_Avatar_ChangeSuccess", Text("UI_ShownTips/Message"));
            }
        }

        [Fact]
        public void LockedAvatarShowsHowToUnlockItAndIsNotChosen()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                UIManager.OpenChooseHeroIcon();
                // Opening the chooser must send the list request; the reply with one locked mod
                // then fills the grid.
                game.Request<CSModList>("player.mod.list");
                SCModList list = new SCModList();
                list.mods.Add(new PBModItem { modId = 1, @lock = true });
                game.Reply("player.mod.list", list);

                Transform item = Find("UI_ChooseHeroIcon/Scroll/Grid").transform.GetChild(0);
                // A locked entry is drawn in grayscale, and clicking it shows its unlock hint
                // instead of selecting it.
                Assert.Equal(UIBasicSprite.EffectType.Grayscale, item.Find("Icon").GetComponent<UISprite>().effectType);
                item.gameObject.SendMessage("OnClick");
                Assert.Equal("D_Head_Tips_1", Text("UI_ShownTips/Message"));
                Click("UI_ChooseHeroIcon/OK");

                Assert.False(GameEntry.UI.HasUIForm(1059));
                UIManager.OpenSetting();
                // ModId is still 1, so pressing OK with only a locked entry clicked changed
                // nothing.
                Assert.Equal(1, GameEntry.Data.User.ModId);
            }
        }

        [Fact]
        public void DecliningToRateOffersSupportWhichReadsTheHelpDesk()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                UIManager.OpenGameGradingForm();
                Click("UI_GameGrading/Cancel");
                // Declining to rate still sends a marking of 1.
                Assert.Equal(1, game.Request<CSMarking>("player.marking").marking);

                game.Reply("player.marking", new SCMarking { marking = 1 });
                // The reply closes the grading form, records the marking and then offers the
                // contact-service prompt.
                Assert.False(GameEntry.UI.HasUIForm(UIFormId.GameGradingForm));
                Assert.Equal(1, GameEntry.Data.User.Marking);
                Assert.Equal("D_IF_ContactService", Text("UI_Tips/Message"));
                Click("UI_Tips/TwoButton/Sure");

                // Confirming the prompt sends elva.read; no reply is injected, so ElvaData stays
                // empty.
                game.Request<CSElvaRead>("elva.read");
                Assert.Equal(0, GameEntry.Data.ElvaData.Count);
            }
        }

        [Fact]
        public void NoticeTickedNeverShowIsSavedAsNotToShow()
        {
            using (TestGame game = new TestGame())
            {
                UIManager.OpenGameNotice();
                // The tick starts hidden; one click shows it, and closing the notice saves
                // "psk.notice.show" as false.
                Assert.False(Find("UI_GameNotice/NeverShow/Chooseon").activeSelf);

                Click("UI_GameNotice/NeverShow");
                Assert.True(Find("UI_GameNotice/NeverShow/Chooseon").activeSelf);
                Click("UI_GameNotice/Close");

                Assert.False(GameEntry.UI.HasUIForm(UIFormId.GameNotice));
                Assert.False(CommonUtils.GetLocalData("psk.notice.show", true));
            }
        }

        [Fact]
        public void ItemTipsShowTheItemOfTheSheetAndRewardsShowEachItem()
        {
            using (TestGame game = new TestGame())
            {
                UIManager.OpenItemTips(31001);
                Assert.Equal("D_Item_Name_31001", Text("UI_ItemMessageTips/Name"));
                Assert.Equal("Icon_Item_31001", Find("UI_ItemMessageTips/Head/Prop/Icon").GetComponent<UISprite>().spriteName);
                Click("UI_ItemMessageTips/Exit");
                Assert.False(GameEntry.UI.HasUIForm(1013));

                GameObject pressed = new GameObject("Pressed");
                pressed.transform.position = new Vector3(100f, 50f, 0f);
                // Opened directly with OpenUIForm so the small tip is placed against a pressed
                // object at (100, 50, 0) rather than centred.
                GameEntry.UI.OpenUIForm(1050, "Assets/Main/Prefabs/UI/UI_ItemSmallMessageTips.prefab", "Default",
                    new ItemSmallStruct { ItemID = 31002, IsCenter = false, PressObj = pressed });
                // The source text joins the common heading key and the item's get-info key with a
                // newline.
                Assert.Equal("D_UI_Item_Getinfo\nD_Item_Getinfo_31002", Text("UI_ItemSmallMessageTips/BackGround/Source"));
                // With IsCenter false, the background is expected at (-101, 28, 0) for a pressed
                // object at (100, 50, 0).
                Assert.Equal(new Vector3(-101f, 28f, 0f), Find("UI_ItemSmallMessageTips/BackGround").transform.localPosition);
                Object.DestroyImmediate(pressed);
                Click("UI_ItemSmallMessageTips/Exit");
                Assert.False(GameEntry.UI.HasUIForm(1050));

                int closed = 0;
                GameEntry.Event.Subscribe(EventId.RewardFormClose, (s, e) => closed++);
                // Two rewards give two grid cells; the second shows its count of 3, and only it
                // gets a QualityEffect child whose RenderQueueManager has a Target.
                UIManager.OpenItemReward(new[] { new PBItemInfo { Tid = 31001, Count = 1 }, new PBItemInfo { Tid = 31002, Count = 3 } });
                Transform grid = Find("UI_ItemReward/Reward/GridSmall").transform;
                Assert.Equal(2, grid.childCount);
                Assert.Equal("3", grid.GetChild(1).Find("Count").GetComponent<UILabel>().text);
                Assert.Null(grid.GetChild(0).Find("QualityEffect"));
                Assert.NotNull(grid.GetChild(1).Find("QualityEffect").GetComponent<RenderQueueManager>().Target);
                Click("UI_ItemReward/Exit");
                // One frame lets the form finish closing and delivers RewardFormClose exactly
                // once.
                Engine.Frame(0f);

                Assert.False(GameEntry.UI.HasUIForm(1010));
                Assert.Equal(1, closed);
            }
        }
    }
}
