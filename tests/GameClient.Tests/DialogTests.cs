using System;
using System.Collections.Generic;
using System.IO;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;
using Object = UnityEngine.Object;

namespace GameClient.Tests
{
    public class DialogTests
    {
        private static GameObject Form(string path)
        {
            return GameEntry.UI.InstanceRoot.Find(path).gameObject;
        }

        [Fact]
        public void ThePlayersOpenCommandGivesTheScreenItsTextAndAnExceptionOfItsScriptIsLogged()
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            using (new TestGame())
            {
                Console.SetOut(log);
                try
                {
                    Assert.True(Program.Run(GameEntry.UI.InstanceRoot, "open 1010 Assets/Main/Prefabs/UI/UI_ItemReward.prefab 1020001;3"));
                    Assert.Equal("3", TestGame.Text("UI_ItemReward/Reward/GridSmall/Prop/Count"));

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
            GameObject root = LaunchScene.Build("http://127.0.0.1:1");
            try
            {
                List<bool> answers = new List<bool>();
                UIManager.ShowMessageTips("D_Message_UnFunction", 1, answers.Add);

                Assert.Equal("D_Message_UnFunction", Form("UI_Tips/Message").GetComponent<UILabel>().text);
                Assert.True(Form("UI_Tips/OneButton").activeSelf);
                Assert.False(Form("UI_Tips/TwoButton").activeSelf);
                Form("UI_Tips/OneButton/Sure").SendMessage("OnClick");

                Assert.Equal(new[] { true }, answers);
                Assert.False(GameEntry.UI.HasUIForm(9999, "Window"));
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
                GameEntry.UI.OpenUIForm(1035, "Assets/Main/Prefabs/UI/UI_ShownTips.prefab", "Default",
                    new MessageShownTips.MessageData { Message = "m", BtnCount = 2, CloseEnable = false, CallBack = answers.Add });
                Form("UI_ShownTips/TwoButton/Cancel").SendMessage("OnClick");
                Assert.Empty(answers);
                Assert.True(GameEntry.UI.HasUIForm(1035, "Default"));
                GameEntry.UI.CloseUIForm(1035, "Default", true);
                Engine.Frame(0f);

                GameEntry.UI.OpenUIForm(1035, "Assets/Main/Prefabs/UI/UI_ShownTips.prefab", "Default",
                    new MessageShownTips.MessageData { Message = "m", BtnCount = 2, CallBack = answers.Add });
                Form("UI_ShownTips/TwoButton/Cancel").SendMessage("OnClick");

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
