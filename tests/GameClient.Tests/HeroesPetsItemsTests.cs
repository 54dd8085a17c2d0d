/*
 * The tests play through summoning, pet feeding and the hero, pet, lord and equipment lists. State
 * is set up by replying to server requests or by writing straight into GameEntry.Data.User, and
 * the tests then read labels, sprites and sent requests. List tests build a recycle-list prefab,
 * set onItemInstantiate before itemCount so each row is wired as it is made, and destroy the list
 * at the end. Hero and Equip build the protobuf records most tests start from.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    /// Summon, pet upgrade, hero lists and equipment, as the player meets them.
    /// </summary>
    public class HeroesPetsItemsTests
    {
        private static PBHeroInfo Hero(string id, int tid, int level, int star)
        {
            // The skin id is set to the template id, and the owner name is empty rather than null.
            return new PBHeroInfo { Id = id, Tid = tid, Level = level, Star = star, SkinId = tid, OwnerName = string.Empty };
        }

        private static PBEquipInfo Equip(string id, int tid, string heroId, int level, int star)
        {
            // Op is 1 on every piece. The tests pass heroId "0" for a piece that no hero wears.
            return new PBEquipInfo { id = id, Op = 1, tid = tid, heroId = heroId, level = level, star = star };
        }

        [Fact]
        public void SummonButtonOfTheMainScreenSendsHeroExtractAndShowsTheHero()
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            // The capture writer is wrapped with TextWriter.Synchronized so that writes from any
            // thread are serialized. The original writer is restored in finally.
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                using (new StartedGame())
                {
                    // The summon button switches the procedure to ProcedureGashapon, opens the
                    // summon form and closes form 1000.
                    Click("UI_Main/Functions/Summon");
                    RunUntil(() => GameEntry.UI.HasUIForm(UIFormId.GashaponForm));
                    Assert.IsType<ProcedureGashapon>(GameEntry.Procedure.CurrentProcedure);
                    Assert.False(GameEntry.UI.HasUIForm(1000));
                    Assert.Equal("D_Item_Name_1020001", Text("UI_Gashapon/Show/Type1/Name"));
                    Assert.Equal("1", Text("UI_Gashapon/Show/Type1/Button/Cost/Value"));
                    Assert.False(Find("UI_Gashapon/Show/Type3").activeSelf);
                    // The currency count is only read after 0.3 seconds have passed.
                    Wait(0.3f);
                    Assert.Equal("56", Text("UI_Gashapon/PublicTitle/TitleBar/Currencies/Energy/Count"));

                    Click("UI_Gashapon/Show/Type1/Button");
                    Assert.True(GameEntry.Procedure.GetProcedure<ProcedureGashapon>().HasSummon);
                    // The test waits for both the result panel and the summon model entity before
                    // reading the hero's name and stars.
                    RunUntil(() => Find("UI_Gashapon/Result").activeSelf && GameEntry.Entity.HasEntity(EntityIdManager.GetGashaponEntityId()));
                    Wait(0.1f);

                    Assert.Equal("D_Hero_Name_16001", Text("UI_Gashapon/Result/HeroInfo/Message/Name/Value"));
                    Assert.True(Find("UI_Gashapon/Result/HeroInfo/Message/Star/Star5").activeSelf);
                    Assert.False(Find("UI_Gashapon/Result/HeroInfo/Message/Star/Star6").activeSelf);
                    Assert.Equal(4, UIFunction.GetItemNumber(1020001));
                    Transform model = GameEntry.Entity.GetEntity(EntityIdManager.GetGashaponEntityId()).transform;
                    Assert.Equal("Hero_Model_16001_show", model.name);
                    Assert.Same(Find("UI_Gashapon/Stage/GashaponAnimator/GameObject/HeroPos").transform, model.parent);
                    // The hero's voice shows up as a sound log line written to the console.
                    Assert.Contains("Play sound 'Assets/Main/Sound/Hero/Hero_Voice_16001.wav' in 'SoundEffect'.", log.ToString());

                    // Leaving the summon screen returns to ProcedureMain and reopens form 1000.
                    Click("UI_Gashapon/ActiveShow/Exit");
                    RunUntil(() => GameEntry.UI.HasUIForm(1000, "Default"));
                    Assert.IsType<ProcedureMain>(GameEntry.Procedure.CurrentProcedure);
                    Assert.False(GameEntry.UI.HasUIForm(UIFormId.GashaponForm));
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ASummonBeforeATypeIsChosenAsksForTypeZeroLaterOnesForTheTypeChosenAndARefusalOrALostServerResetsTheScreen()
        {
            using (TestGame game = new TestGame())
            {
                PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", level = 12 };
                info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
                info.Items.Add(new PBItemInfo { Tid = 1020002, Count = 3 });
                game.Reply("player.get.info", info);
                GameEntry.UI.OpenUIForm(UIFormId.GashaponForm, "Assets/Main/Prefabs/UI/UI_Gashapon.prefab", "Default");
                Wait(0.3f);
                TutorialModel sure = new TutorialModel();
                // This tutorial model, whose third field is "T_GashaponSure", is what the test
                // fires to make the screen summon without a click.
                sure.initModel(new[] { string.Empty, "1", "T_GashaponSure", string.Empty });

                GameEntry.Event.FireNow(this, new CommonEventArgs((int)EventId.TutorialActionResponse, sure));
                // No type has been chosen yet, so the tutorial summon asks for type 0.
                Assert.Equal(0, game.Request<CSHeroExtract>("hero.extract").Type);
                Assert.True(GameEntry.Procedure.GetProcedure<ProcedureGashapon>().HasSummon);

                Click("UI_Gashapon/Show/Type2/Button");
                Assert.Equal(2, game.Request<CSHeroExtract>("hero.extract").Type);
                Assert.False(Find("UI_Gashapon/ActiveShow").activeSelf);
                // An error reply brings back the ActiveShow panel and keeps the result hidden. The
                // next tutorial summon then reuses the last chosen type, 2.
                game.ReplyError("hero.extract");
                Assert.True(Find("UI_Gashapon/ActiveShow").activeSelf);
                Assert.False(Find("UI_Gashapon/Result").activeSelf);
                GameEntry.Event.FireNow(this, new CommonEventArgs((int)EventId.TutorialActionResponse, sure));
                Assert.Equal(2, game.Request<CSHeroExtract>("hero.extract").Type);

                // The server has gone: the next summon is refused at once.
                game.ReplyError("hero.extract");
                // After Hangup the click is refused at once, and after one frame ActiveShow is
                // visible again.
                game.Hangup();
                Click("UI_Gashapon/Show/Type2/Button");
                Engine.Frame(0f);
                Assert.True(Find("UI_Gashapon/ActiveShow").activeSelf);
            }
        }

        [Fact]
        public void FeedingEquipmentToThePetPreviewsTheLevelAndSendsPetAddExp()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameEntry.Data.User.UpdateLeaderPetInfo(new PBPetInfo { id = "P1", tid = 3001, level = 1, exp = 20 });
                // E3 is worn by H1, so only E1 and E2 can be fed, which gives the grid two rows.
                // E2 is listed first, at 0/0, and E1 second, at 1/1.
                GameEntry.Data.User.UpdateEquips(new List<PBEquipInfo> { Equip("E1", 19001, "0", 1, 1), Equip("E2", 19002, "0", 2, 2), Equip("E3", 19001, "H1", 2, 2) });
                GameEntry.UI.OpenUIForm(1077, "Assets/Main/Prefabs/UI/UI_PetUpgrade.prefab", "Default");
                Engine.Frame(0f);

                Assert.Equal("D_Pet_Name_3000", Text("UI_PetUpgrade/Pet/Name"));
                Assert.Equal("20/100", Text("UI_PetUpgrade/Pet/Exp/Label"));
                Assert.Same(Find("UI_PetUpgrade/Pet/ModelCamera").transform, GameEntry.Entity.GetEntity(EntityIdManager.GetUIPetEntityID()).transform.parent);
                Assert.Equal("E2", Find("UI_PetUpgrade/List/Grid/0/0").GetComponent<EquipItem>().equipId);
                Assert.Equal("E1", Find("UI_PetUpgrade/List/Grid/1/1").GetComponent<EquipItem>().equipId);
                Assert.Equal(2, Find("UI_PetUpgrade/List/Grid").GetComponentsInChildren<PetUpgradeScrollViewItem>().Length);

                // Feeding E1 previews 20 + 50 = 70 of 100, so E1 is worth 50.
                Click("UI_PetUpgrade/List/Grid/1/1");
                Assert.Equal("70/100", Text("UI_PetUpgrade/Pet/Exp/Label"));
                Assert.True(Find("UI_PetUpgrade/List/Grid/1/1/Select").activeSelf);
                Assert.True(Find("UI_PetUpgrade/Tips").activeSelf);
                // E2 lifts the preview past 100. Starting from 70 and ending at 80 of 200 on level
                // 2 means E2 added 110, since 70 + 110 = 180 and 180 - 100 = 80.
                Click("UI_PetUpgrade/List/Grid/0/0");
                Assert.Equal("2", Text("UI_PetUpgrade/Pet/NewLevel"));
                Assert.Equal("80/200", Text("UI_PetUpgrade/Pet/Exp/Label"));

                Click("UI_PetUpgrade/Pet/Upgrade");
                CSPetAddExp request = game.Request<CSPetAddExp>("pet.add.exp");
                Assert.Equal("P1", request.petId);
                // The ids are sent in the order they were picked, E1 then E2. The flower page
                // covers the screen until the reply comes.
                Assert.Equal(new[] { "E1", "E2" }, request.equipIds);
                Assert.True(Find("SunFlowerPage/Flower").activeSelf);

                SCPetAddExp reply = new SCPetAddExp { pet = new PBPetInfo { id = "P1", tid = 3002, level = 2, exp = 80 } };
                reply.equips.Add(Equip("E1", 19001, "0", 1, 1));
                reply.equips.Add(Equip("E2", 19002, "0", 2, 2));
                // The reply hides the flower and empties the grid. It opens the level-up tips
                // showing level 1 to 2 and the value going from 25% to 50%.
                game.Reply("pet.add.exp", reply);

                Assert.False(Find("SunFlowerPage/Flower").activeSelf);
                Assert.Empty(Find("UI_PetUpgrade/List/Grid").GetComponentsInChildren<PetUpgradeScrollViewItem>());
                Assert.True(Find("UI_PetUpgrade/LevelupTips").activeSelf);
                Assert.Equal("1", Text("UI_PetUpgrade/LevelupTips/CloseEvent/Level/Old"));
                Assert.Equal("2", Text("UI_PetUpgrade/LevelupTips/CloseEvent/Level/New"));
                Assert.Equal("25%", Text("UI_PetUpgrade/LevelupTips/CloseEvent/Value1/Old"));
                Assert.Equal("50%", Text("UI_PetUpgrade/LevelupTips/CloseEvent/Value1/New"));
                Assert.Equal("80/200", Text("UI_PetUpgrade/Pet/Exp/Label"));
            }
        }

        [Fact]
        public void ThePetAndEquipmentOfTheGameServerFillThePetUpgradeAndPetAddExpChangesThePet()
        {
            using (new StartedGame())
            {
                // The test waits until the game server has sent the pets and all four pieces of
                // equipment before the screen is opened.
                RunUntil(() => GameEntry.Data.User.PetList != null && GameEntry.Data.User.Equips.Count == 4);
                // As the pet screen (not in the client) opens it.
                GameEntry.UI.OpenUIForm(1077, "Assets/Main/Prefabs/UI/UI_PetUpgrade.prefab", "Default");
                Engine.Frame(0f);
                Assert.Equal(2, GameEntry.Data.User.PetList.Count);
                Assert.Equal("D_Pet_Name_3000", Text("UI_PetUpgrade/Pet/Name"));
                Assert.Equal("20/100", Text("UI_PetUpgrade/Pet/Exp/Label"));
                Assert.Equal(3, Find("UI_PetUpgrade/List/Grid").GetComponentsInChildren<PetUpgradeScrollViewItem>().Length);

                // Feeding one piece takes the pet to level 2 at 30 of 200, and one row fewer is
                // left in the grid.
                Click("UI_PetUpgrade/List/Grid/0/0");
                Click("UI_PetUpgrade/Pet/Upgrade");
                RunUntil(() => Find("UI_PetUpgrade/LevelupTips").activeSelf);
                Assert.Equal("2", Text("UI_PetUpgrade/LevelupTips/CloseEvent/Level/New"));
                Assert.Equal("30/200", Text("UI_PetUpgrade/Pet/Exp/Label"));
                Assert.Equal(2, Find("UI_PetUpgrade/List/Grid").GetComponentsInChildren<PetUpgradeScrollViewItem>().Length);
            }
        }

        [Fact]
        public void APetAtTheLevelCapTakesNoFoodAndThePreviewStopsAtTheCap()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameEntry.Data.User.UpdateLeaderPetInfo(new PBPetInfo { id = "P1", tid = 3002, level = 2, exp = 150 });
                GameEntry.Data.User.UpdateEquips(new List<PBEquipInfo> { Equip("E1", 19001, "0", 1, 1), Equip("E2", 19002, "0", 2, 2) });
                GameEntry.UI.OpenUIForm(1077, "Assets/Main/Prefabs/UI/UI_PetUpgrade.prefab", "Default");

                // At level 2 with 150 exp, E2's 110 gives 260, which reaches level 3. The preview
                // stops there, with a full slider and an empty exp label.
                Click("UI_PetUpgrade/List/Grid/0/0");
                Assert.Equal("3", Text("UI_PetUpgrade/Pet/NewLevel"));
                Assert.Equal(1f, Find("UI_PetUpgrade/Pet/Exp").GetComponent<UISlider>().value);
                Assert.Equal(string.Empty, Text("UI_PetUpgrade/Pet/Exp/Label"));
                // The preview has reached the cap, so no more food is taken.
                Click("UI_PetUpgrade/List/Grid/1/1");
                Assert.False(Find("UI_PetUpgrade/List/Grid/1/1/Select").activeSelf);
                Texture shown = Find("UI_PetUpgrade/Pet/Model").GetComponent<UITexture>().mainTexture;
                // Once the form is closed, the texture the model view had shown reads as null.
                GameEntry.UI.CloseUIForm(1077, "Default", true);
                Engine.Frame(0f);
                Assert.True(shown == null);

                GameEntry.Data.User.UpdateLeaderPetInfo(new PBPetInfo { id = "P1", tid = 3003, level = 3, exp = 0 });
                // When the pet already stands at level 3, no piece can be picked. The model view
                // shows the model camera's target texture.
                GameEntry.UI.OpenUIForm(1077, "Assets/Main/Prefabs/UI/UI_PetUpgrade.prefab", "Default");
                Click("UI_PetUpgrade/List/Grid/0/0");
                Assert.False(Find("UI_PetUpgrade/List/Grid/0/0/Select").activeSelf);
                Assert.Equal("3", Text("UI_PetUpgrade/Pet/NewLevel"));
                Assert.Same(Find("UI_PetUpgrade/Pet/ModelCamera").GetComponent<Camera>().targetTexture, Find("UI_PetUpgrade/Pet/Model").GetComponent<UITexture>().mainTexture);
                Assert.True(Find("UI_PetUpgrade/Pet/Model").GetComponent<UITexture>().mainTexture != null);
            }
        }
        [Fact]
        public void LordAndPetPortraitListsGreyTheLockedOnesAndMarkTheLeadersOwn()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameEntry.Data.User.UpdateLeaderPetInfo(new PBPetInfo { id = "P1", tid = 3001, level = 1 });
                List<int> clicks = new List<int>();
                UILordChange.LordData[] lords =
                {
                    new UILordChange.LordData { model = GameEntry.Model.getModel<ModModel>("Mod", 1) },
                    new UILordChange.LordData { model = GameEntry.Model.getModel<ModModel>("Mod", 2), isLock = true },
                };
                UIScrollViewRecycle lordList = Build("Assets/Main/Prefabs/UI/LordPortraitList.prefab").GetComponent<UIScrollViewRecycle>();
                // The loader callback hands back a new texture named after the requested asset, so
                // the test can read which portrait was asked for.
                lordList.onItemInstantiate = item => ((LordPortraitScrollViewItem)item).SetDelegate(i => lords[i], clicks.Add, (name, set) => set(new Texture2D { name = name }));
                lordList.itemCount = 2;

                // Row 0's mod is the player's own and is marked Selected. The locked row 1 is
                // grey, shows its intro and carries the Tip2 unlock text.
                Assert.True(lordList.transform.Find("0/Selected").gameObject.activeSelf);
                Assert.Equal("Mod_Portrait_1", lordList.transform.Find("0/Icon").GetComponent<UITexture>().mainTexture.name);
                Assert.Equal(UIBasicSprite.EffectType.Grayscale, lordList.transform.Find("1/Icon").GetComponent<UITexture>().effectType);
                Assert.True(lordList.transform.Find("1/IntroLabelBG").gameObject.activeSelf);
                Assert.Equal("D_UI_Lord_Tip2", lordList.transform.Find("1/UnlockLabel").GetComponent<UILabel>().text);
                // A click on a locked row still reports its index, 1.
                lordList.transform.Find("1").gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { 1 }, clicks);

                UIPetChange.PetData[] pets =
                {
                    new UIPetChange.PetData { model = GameEntry.Model.getModel<PetModel>("PetMod", 3000), data = GameEntry.Data.User.getUserLeaderPet() },
                    new UIPetChange.PetData { model = GameEntry.Model.getModel<PetModel>("PetMod", 3100), isLock = true },
                };
                UIScrollViewRecycle petList = Build("Assets/Main/Prefabs/UI/PetPortraitList.prefab").GetComponent<UIScrollViewRecycle>();
                petList.onItemInstantiate = item => ((PetPortraitScrollViewItem)item).SetDelegate(i => pets[i], clicks.Add, (name, set) => set(new Texture2D { name = name }));
                petList.itemCount = 2;

                // The leader's pet row is selected and not greyed. The locked pet shows the Tip1
                // unlock text and asks for the portrait of pet 3100.
                Assert.True(petList.transform.Find("0/Selected").gameObject.activeSelf);
                Assert.Equal(UIBasicSprite.EffectType.None, petList.transform.Find("0/Icon").GetComponent<UITexture>().effectType);
                Assert.False(petList.transform.Find("1/Selected").gameObject.activeSelf);
                Assert.Equal("D_UI_Lord_Tip1", petList.transform.Find("1/UnlockLabel").GetComponent<UILabel>().text);
                Assert.Equal("Pet_Portrait_3100", petList.transform.Find("1/Icon").GetComponent<UITexture>().mainTexture.name);
                Object.DestroyImmediate(lordList.gameObject);
                Object.DestroyImmediate(petList.gameObject);
            }
        }

        [Fact]
        public void HeroBagListCirclesTheCurrentHeroAndTicksThePickedOnes()
        {
            using (TestGame game = new TestGame())
            {
                PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", level = 12 };
                info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
                info.Heroes.Add(Hero("H1", 16001, 40, 5));
                info.Heroes.Add(Hero("H2", 16002, 5, 3));
                game.Reply("player.get.info", info);
                // H1 is marked as picked. The current-hero getter returns "H2".
                SelectHeroData[] rows = { new SelectHeroData(GameEntry.Data.User.getHeroById("H1")) { isSelected = true }, new SelectHeroData(GameEntry.Data.User.getHeroById("H2")) };
                List<string> shown = new List<string>();
                List<string> clicks = new List<string>();
                UIScrollViewRecycle list = Build("Assets/Main/Prefabs/UI/HeroBagList.prefab").GetComponent<UIScrollViewRecycle>();
                list.onItemInstantiate = item =>
                {
                    HeroBagScrollViewItem entry = (HeroBagScrollViewItem)item;
                    entry.OnChildInit();
                    entry.SetDelegate(i => rows[i], () => "H2", (hero, card) => shown.Add(hero.Id));
                    entry.heroBagItem.SetDelegate((id, card) => clicks.Add(id));
                };
                // Row 0 is H1, which is picked, so it shows the tick. It is level 40, with the
                // max-level mark and five stars.
                list.itemCount = 2;

                Assert.True(list.transform.Find("0/0/Correct").gameObject.activeSelf);
                Assert.False(list.transform.Find("0/0/Circle").gameObject.activeSelf);
                Assert.Equal("40", list.transform.Find("0/0/m_LabelLevel").GetComponent<UILabel>().text);
                Assert.True(list.transform.Find("0/0/m_MaxLevel").gameObject.activeSelf);
                Assert.True(list.transform.Find("0/0/Stars/Star5").gameObject.activeSelf);
                // Row 1 is H2, the current hero, so it is circled. At star 3 it does not show
                // Star4.
                Assert.True(list.transform.Find("1/1/Circle").gameObject.activeSelf);
                Assert.False(list.transform.Find("1/1/Stars/Star4").gameObject.activeSelf);
                Assert.Equal("Hero_Image_16002", list.transform.Find("1/1/Head").GetComponent<UISprite>().spriteName);
                // The display callback runs once for each row, in row order.
                Assert.Equal(new[] { "H1", "H2" }, shown);

                list.transform.Find("1/1").gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { "H2" }, clicks);
                Object.DestroyImmediate(list.gameObject);
            }
        }

        [Fact]
        public void FriendHeroesFromBattleSupportHeroFillTheTeamEditLists()
        {
            using (TestGame game = new TestGame())
            {
                PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", level = 12 };
                info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
                info.Heroes.Add(Hero("H1", 16001, 40, 5));
                game.Reply("player.get.info", info);
                int responses = 0;
                GameEntry.Event.Subscribe(EventId.FriendHerosResponse, (sender, e) => responses++);
                SCFriendHeroes friends = new SCFriendHeroes();
                PBHeroInfo lent = Hero("F1", 16002, 30, 3);
                lent.IsFriend = true;
                lent.OwnerName = "Bob";
                lent.Times = 1;
                friends.heroes.Add(lent);
                // The battle.support.hero reply fires FriendHerosResponse once and fills
                // FriendHeros with the lent hero.
                game.Reply("battle.support.hero", friends);
                Assert.Equal(1, responses);

                // The null entry stands for an empty friend slot. It shows heroId "0", the blank
                // mark and the empty-friend text.
                SelectHeroData[] friendRows = { new SelectHeroData(GameEntry.Data.User.FriendHeros[0]), new SelectHeroData(null) };
                UIScrollViewRecycle friendList = Build("Assets/Main/Prefabs/UI/TeamEditFriendList.prefab").GetComponent<UIScrollViewRecycle>();
                friendList.onItemInstantiate = item =>
                {
                    ((TeamEditFriendScrollViewItem)item).OnChildInit();
                    ((TeamEditFriendScrollViewItem)item).SetDelegate(i => friendRows[i]);
                };
                friendList.itemCount = 2;

                Assert.Equal("Bob", friendList.transform.Find("0/0/m_OwnerName").GetComponent<UILabel>().text);
                Assert.True(friendList.transform.Find("0/0/m_UseDisable").gameObject.activeSelf);
                Assert.Equal("F1", friendList.transform.Find("0/0").GetComponent<HeroBagItem>().heroId);
                Assert.Equal("0", friendList.transform.Find("1/1").GetComponent<HeroBagItem>().heroId);
                Assert.True(friendList.transform.Find("1/1/m_BlankForFriend").gameObject.activeSelf);
                Assert.Equal("D_UI_FriendBattle_EmptyFriend", friendList.transform.Find("1/1/m_OwnerName").GetComponent<UILabel>().text);

                // A hero that is both picked and recommended shows both marks, and its item is
                // scaled to 0.8.
                SelectHeroData[] heroRows = { new SelectHeroData(GameEntry.Data.User.getHeroById("H1")) { isSelected = true, isRecommended = true } };
                UIScrollViewRecycle heroList = Build("Assets/Main/Prefabs/UI/TeamEditHeroList.prefab").GetComponent<UIScrollViewRecycle>();
                heroList.onItemInstantiate = item =>
                {
                    ((TeamEditHeroScrollViewItem)item).OnChildInit();
                    ((TeamEditHeroScrollViewItem)item).SetDelegate(i => heroRows[i]);
                };
                heroList.itemCount = 1;

                Assert.True(heroList.transform.Find("0/0/InBattle").gameObject.activeSelf);
                Assert.True(heroList.transform.Find("0/0/Recommended").gameObject.activeSelf);
                Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), heroList.transform.Find("0/0").localScale);
                Object.DestroyImmediate(friendList.gameObject);
                Object.DestroyImmediate(heroList.gameObject);
            }
        }

        [Fact]
        public void RecruitEntriesShowTheShardsAndTeamEditHeroItemsTellTheirClicks()
        {
            using (TestGame game = new TestGame())
            {
                PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", level = 12 };
                info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = 12 });
                info.Heroes.Add(Hero("H1", 16001, 40, 5));
                game.Reply("player.get.info", info);
                RecruitScrollViewItem.RecruitData[] rows =
                {
                    new RecruitScrollViewItem.RecruitData { heroId = 16001, itemId = 1020001, count = 15, needCount = 60 },
                    new RecruitScrollViewItem.RecruitData { heroId = 16002, itemId = 1020002, count = 60, needCount = 60 },
                };
                UIScrollViewRecycle list = Build("Assets/Main/Prefabs/UI/RecruitList.prefab").GetComponent<UIScrollViewRecycle>();
                list.onItemInstantiate = item => ((RecruitScrollViewItem)item).SetDelegate(i => rows[i], () => 16002);
                list.itemCount = 2;

                // 15 of 60 gives a bar value of 0.25 and the question mark. At 60 of 60, row 1
                // shows the enough mark and is selected, because the getter returns 16002.
                Assert.Equal("15/60", list.transform.Find("0/progressBar/countLabel").GetComponent<UILabel>().text);
                Assert.Equal(0.25f, list.transform.Find("0/progressBar").GetComponent<UIProgressBar>().value);
                Assert.True(list.transform.Find("0/questionPic").gameObject.activeSelf);
                Assert.True(list.transform.Find("1/enoughPic").gameObject.activeSelf);
                Assert.True(list.transform.Find("1/selectedPic").gameObject.activeSelf);
                Assert.False(list.transform.Find("0/selectedPic").gameObject.activeSelf);

                List<int> ids = new List<int>();
                List<string> heroes = new List<string>();
                GameEntry.Event.Subscribe(EventId.TeamEditHeroClick, (sender, e) => { ids.Add(e.Id); heroes.Add(((CommonEventArgs)e).stringData); });
                GameEntry.Event.Subscribe(EventId.TeamEditHeroHeadClick, (sender, e) => { ids.Add(e.Id); heroes.Add(((CommonEventArgs)e).stringData); });
                GameObject picker = Build("Assets/Main/Prefabs/UI/TEHeroItem.prefab");
                GameObject head = Build("Assets/Main/Prefabs/UI/TEHeroHeadItem.prefab");
                TEHeroItem heroItem = picker.GetComponent<TEHeroItem>();
                heroItem.UpdateHeroItem("H1", true);
                head.GetComponent<TEHeroHeadItem>().UpdateHeroItem("H1");
                Assert.Equal("Hero_Image_16001", heroItem.m_HeroHead.spriteName);
                // The head item uses the same hero image with an "_F" suffix.
                Assert.Equal("Hero_Image_16001_F", head.GetComponent<TEHeroHeadItem>().m_HeroHead.spriteName);
                Assert.True(picker.transform.Find("Star5").gameObject.activeSelf);

                // The picker is clicked twice, once with the flag true and once with it false, and
                // the head item once. After a frame only one picker event and one head event have
                // arrived, both for H1.
                heroItem.onItemClick();
                heroItem.UpdateHeroItem("H1", false);
                heroItem.onItemClick();
                head.GetComponent<TEHeroHeadItem>().onItemClick();
                Engine.Frame(0f);
                Assert.Equal(new[] { (int)EventId.TeamEditHeroClick, (int)EventId.TeamEditHeroHeadClick }, ids);
                Assert.Equal(new[] { "H1", "H1" }, heroes);
                Object.DestroyImmediate(list.gameObject);
                Object.DestroyImmediate(picker);
                Object.DestroyImmediate(head);
            }
        }

        [Fact]
        public void EquipmentGroupsCountTheUnwornPiecesAndTheUpgradeListPicksByRow()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameEntry.Data.User.UpdateEquips(new List<PBEquipInfo> { Equip("E2", 19002, "0", 2, 2), Equip("E3", 19001, "H1", 2, 2) });
                // E3 is worn by H1, so group 1901 counts only E1 and E2 as unworn, giving "2".
                // Adding E1 with true also gives the group the new mark.
                GameEntry.Data.User.UpdateEquip(Equip("E1", 19001, "0", 1, 1), true);
                List<int> groups = new List<int>();
                GameObject group = Build("Assets/Main/Prefabs/UI/EquipGroupItem.prefab");
                group.GetComponent<EquipGroupItem>().UpdateItem(1901, item => groups.Add(item.getGroupId()));

                Assert.Equal("2", group.transform.Find("m_EquipNumber").GetComponent<UILabel>().text);
                Assert.True(group.transform.Find("m_NewMark").gameObject.activeSelf);
                Assert.Equal("D_EquipSet_Name_1901", group.transform.Find("m_EquipName").GetComponent<UILabel>().text);
                group.GetComponent<EquipGroupItem>().OnItemClick();
                Assert.Equal(new[] { 1901 }, groups);

                // The shared pick list holds index 1, so only row 1 shows SelectObj. Its level 2
                // is shown as "+2".
                List<int> picked = new List<int> { 1 };
                EquipUpgradeScroll[] rows =
                {
                    new EquipUpgradeScroll { EquipData = GameEntry.Data.User.getEquipById("E1"), SelectList = picked },
                    new EquipUpgradeScroll { EquipData = GameEntry.Data.User.getEquipById("E2"), SelectList = picked },
                };
                List<string> clicks = new List<string>();
                UIScrollViewRecycle list = Build("Assets/Main/Prefabs/UI/EquipList.prefab").GetComponent<UIScrollViewRecycle>();
                list.onItemInstantiate = item => ((EquipScrollViewItem)item).SetDelegate(i => rows[i], (index, card) => clicks.Add(index + ":" + card.equipId));
                list.itemCount = 2;

                Assert.True(list.transform.Find("0/0/m_NewMark").gameObject.activeSelf);
                Assert.False(list.transform.Find("0/0/SelectObj").gameObject.activeSelf);
                Assert.True(list.transform.Find("1/1/SelectObj").gameObject.activeSelf);
                Assert.Equal("+2", list.transform.Find("1/1/m_LabelLevel").GetComponent<UILabel>().text);
                // A click reports the row index and that card's equip id, here "0:E1".
                list.transform.Find("0/0").gameObject.SendMessage("OnClick");
                Assert.Equal(new[] { "0:E1" }, clicks);
                Object.DestroyImmediate(group);
                Object.DestroyImmediate(list.gameObject);
            }
        }

        [Fact]
        public void NewEquipmentMarksAreKeptForEachPlayer()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameEntry.Data.User.UpdateEquip(Equip("E1", 19001, "0", 1, 1), true);
                // Only the piece added with true is marked new, so the keys are just E1.
                GameEntry.Data.User.UpdateEquip(Equip("E2", 19002, "0", 1, 1), false);
                Assert.Equal(new[] { "E1" }, GameEntry.Data.LocalData.NewEquips.Keys);

                PBPlayerInfo other = new PBPlayerInfo { UserId = "10002", level = 3 };
                other.Leader.Add(new PBHeroInfo { Id = "L2", Tid = 1, SkinId = 1, Level = 3 });
                game.Reply("player.get.info", other);
                // The second player starts with no marks. After UpdateNewEquips("E9", false), E9
                // is kept in that player's own set.
                Assert.Empty(GameEntry.Data.LocalData.NewEquips);
                GameEntry.Data.LocalData.UpdateNewEquips("E9", false);

                // Signing in at level 12 again brings back the first player's set with E1.
                // UpdateNewEquips("E1", true) then clears it, while the second player's set still
                // holds E9.
                game.SignIn(12);
                Assert.Equal(new[] { "E1" }, GameEntry.Data.LocalData.NewEquips.Keys);
                GameEntry.Data.LocalData.UpdateNewEquips("E1", true);
                game.Reply("player.get.info", other);
                Assert.Equal(new[] { "E9" }, GameEntry.Data.LocalData.NewEquips.Keys);
                game.SignIn(12);
                Assert.Empty(GameEntry.Data.LocalData.NewEquips);
            }
        }
    }
}
