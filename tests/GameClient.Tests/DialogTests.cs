/*
 * The tests cover the dialogs a player meets: forms opened by the player's open command, the
 * in-game message box, the start-up message box and the two-button popup. They check the text
 * shown and which callbacks run. The launch-scene tests build the scene with an address where
 * nothing answers and destroy it in a finally block. Console output is redirected only while the
 * logged exception is checked.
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
    public class DialogTests
    {
        [Fact]
        public void ThePlayersOpenCommandGivesTheScreenItsTextAndAnExceptionOfItsScriptIsLogged()
        {
            // Console.Out is shared by the whole process, so the old writer is kept and restored
            // in finally.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            using (new TestGame())
            {
                Console.SetOut(log);
                try
                {
                    // The argument "1020001;3" gives the reward screen its data, and the count
                    // label shows 3.
                    Assert.True(Program.Run(GameEntry.UI.InstanceRoot, "open 1010 Assets/Main/Prefabs/UI/UI_ItemReward.prefab 1020001;3"));
                    Assert.Equal("3", Text("UI_ItemReward/Reward/GridSmall/Prop/Count"));

                    // Without the argument the screen's script throws. The exception is written to
                    // the console with an "[Exception]" prefix, and Run still returns true.
                    Assert.True(Program.Run(GameEntry.UI.InstanceRoot, "open 1010 Assets/Main/Prefabs/UI/UI_ItemReward.prefab"));
                    Assert.Contains("[Exception] System.NullReferenceException", log.ToString());
                }
                finally
                {
                    Console.SetOut(console);
                }
            }
        }

        [Fact]
        public void MessageBoxShowsTheMessageAndConfirmCallsBackThenCloses()
        {
            // The address is port 1 on the local host, where no service answers.
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                List<bool> answers = new List<bool>();
                // One button is asked for, and answers.Add collects each value the box passes
                // back.
                UIManager.ShowMessageTips("D_Message_UnFunction", 1, answers.Add);

                Assert.Equal("D_Message_UnFunction", Text("UI_Tips/Message"));
                Assert.True(Find("UI_Tips/OneButton").activeSelf);
                Assert.False(Find("UI_Tips/TwoButton").activeSelf);
                Click("UI_Tips/OneButton/Sure");

                Assert.Equal(new[] { true }, answers);
                // After Sure the callback has received true once, and no form 9999 remains in the
                // "Window" group.
                Assert.False(GameEntry.UI.HasUIForm(9999, "Window"));
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void StartUpMessageBoxShownAgainWithoutACallbackDoesNotRunTheEarlierOne()
        {
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                // The version service is not there: its error box comes first.
                RunUntil(() => Find("MessageTipsLocal").activeSelf);
                List<bool> answers = new List<bool>();
                GameEntry.LocalComponent.ShowMessageTips("D_UI_Net_Wrong", 1, answers.Add);
                Click("MessageTipsLocal/OneButton/Sure");
                Assert.Equal(new[] { true }, answers);

                // Showing the box again with a null callback must not reuse the earlier one. After
                // Sure, answers still holds the single true, and the box is hidden.
                GameEntry.LocalComponent.ShowMessageTips("D_checkresourcedownload", 1, null);
                Assert.Equal("D_checkresourcedownload", Text("MessageTipsLocal/Message"));
                Click("MessageTipsLocal/OneButton/Sure");

                Assert.Equal(new[] { true }, answers);
                Assert.False(Find("MessageTipsLocal").activeSelf);
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void TwoButtonPopupPassesFalseOnCancelUnlessCloseIsDisabled()
        {
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                List<bool> answers = new List<bool>();
                // With CloseEnable false, Cancel neither calls back nor closes the popup, so it is
                // closed by hand. One frame is then run before the popup is opened again.
                GameEntry.UI.OpenUIForm(1035, "Assets/Main/Prefabs/UI/UI_ShownTips.prefab", "Default",
                    new MessageShownTips.MessageData { Message = "m", BtnCount = 2, CloseEnable = false, CallBack = answers.Add });
                Click("UI_ShownTips/TwoButton/Cancel");
                Assert.Empty(answers);
                Assert.True(GameEntry.UI.HasUIForm(1035, "Default"));
                GameEntry.UI.CloseUIForm(1035, "Default", true);
                Engine.Frame(0f);

                // CloseEnable is left at its default here. Cancel passes false to the callback and
                // closes the form.
                GameEntry.UI.OpenUIForm(1035, "Assets/Main/Prefabs/UI/UI_ShownTips.prefab", "Default",
                    new MessageShownTips.MessageData { Message = "m", BtnCount = 2, CallBack = answers.Add });
                Click("UI_ShownTips/TwoButton/Cancel");

                Assert.Equal(new[] { false }, answers);
                Assert.False(GameEntry.UI.HasUIForm(1035));
            }
            finally
            {
                Object.DestroyImmediate(root);
            }
        }
    }
}
