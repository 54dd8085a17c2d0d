/*
 * Builds the main city hierarchy by hand: two stance positions and four function NPCs, each NPC
 * with a label position and a click handler, with MainSceneController added last before
 * activation. Tap imitates a player's tap with SendMessage and then runs one frame so handlers
 * finish. The tests check that the story character plays its story and reports it to the server,
 * and that the summon, arena and help NPCs act according to the player's level.
 */
using System.Collections.Generic;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// The main city's scene objects, built as the scene holds them, tapped as a player taps them.
    /// </summary>
    public class MainSceneControllerTests
    {
        private static GameObject BuildCity()
        {
            GameObject city = new GameObject("MainCity");
            city.SetActive(false);
            foreach (string path in new[] { "Stance/Protagonist_Pos", "Stance/StoryNPC_Pos" })
            {
                LaunchScene.Child(city, path);
            }

            // Each NPC gets a LablePos child and a GameObjectClickEvent, so all four can be
            // tapped.
            foreach (string npc in new[] { MainSceneController.FunctionNPC_Summon, MainSceneController.FunctionNPC_Arena, MainSceneController.FunctionNPC_Help, MainSceneController.FunctionNPC_Rune })
            {
                LaunchScene.Child(city, "NPC/" + npc + "/LablePos");
                LaunchScene.Child(city, "NPC/" + npc).AddComponent<GameObjectClickEvent>();
            }

            // The story position is given a click handler so the story character can be tapped
            // like the NPCs.
            LaunchScene.Child(city, "Stance/StoryNPC_Pos").AddComponent<GameObjectClickEvent>();
            city.AddComponent<MainSceneController>();
            city.SetActive(true);
            return city;
        }

        private static void Tap(GameObject city, string path)
        {
            city.transform.Find(path).gameObject.SendMessage("OnClick");
            Engine.Frame(0f);
        }

        [Fact]
        public void StoryCharacterPlaysItsStoryAndTellsTheServer()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(12);
                GameObject city = BuildCity();
                // Refreshing and then running a frame places the lead and the story NPC before the
                // tap.
                MainSceneController.instance.RefreshLeadAndNPC();
                Engine.Frame(0f);

                Tap(city, "Stance/StoryNPC_Pos");
                // The story is handled over later frames; they are pumped until story 1 is
                // recorded for the user.
                TestGame.RunUntil(() => GameEntry.Data.User.UserStory.Contains(1));

                Assert.Equal(1, game.Request<CSStory>("chapter.add.story").story);
                Object.DestroyImmediate(city);
            }
        }

        [Fact]
        public void NpcsOpenSummonAndHelpAndALockedOneGivesItsTip()
        {
            using (TestGame game = new TestGame())
            {
                game.SignIn(5);
                GameObject city = BuildCity();
                List<int> events = new List<int>();
                GameEntry.Event.Subscribe(EventId.ToGashapon, (s, e) => events.Add(e.Id));

                Tap(city, "NPC/" + MainSceneController.FunctionNPC_Summon);
                Assert.Equal(new[] { (int)EventId.ToGashapon }, events);

                Tap(city, "NPC/" + MainSceneController.FunctionNPC_Arena);
                Assert.Equal("D_Function_Close_1023", TestGame.Text("UI_Tips/Message"));
                // Closes the tip so the help NPC's two-button dialog can be read and confirmed
                // next.
                GameEntry.UI.CloseUIForm(9999, null, "Window");

                Tap(city, "NPC/" + MainSceneController.FunctionNPC_Help);
                TestGame.Click("UI_Tips/TwoButton/Sure");
                game.Request<CSElvaRead>("elva.read");
                // Confirming sends "elva.read", and the stored elva count drops to 0.
                Assert.Equal(0, GameEntry.Data.ElvaData.Count);
                Object.DestroyImmediate(city);
            }
        }
    }
}
