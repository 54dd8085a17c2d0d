/*
 * Runs the start-up from the launch scene against a local version service and, in one test, a
 * local game service, each on a port found free beforehand. Frames are stepped until a procedure,
 * a form or an event is reached. The constructor points GAMECLIENT_DATA at a fresh temporary
 * directory. Dispose stops whichever services a test started and destroys the GameFramework root,
 * so the next test starts from nothing. The tests cover a normal version check with every sheet
 * loading, reaching the main screen, a forced update and an unreachable version service.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameFramework.Event;
using GameServer;
using Player;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

using static GameClient.Tests.TestGame;

namespace GameClient.Tests
{
    /// <summary>
    /// The start, as the player runs it: the launch scene, the version service on this machine,
    /// the frame loop.
    /// </summary>
    public sealed class StartUpTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own data directory.
        /// </summary>
        private readonly string m_Data = Directory.CreateTempSubdirectory().FullName;
        private readonly int m_Port;
        private readonly int m_GamePort;
        private VersionService m_Service;
        private GameService m_GameService;

        public StartUpTests()
        {
            Environment.SetEnvironmentVariable("GAMECLIENT_DATA", m_Data);
            // Binding to port 0 lets the system pick a free port; both listeners stop at once so
            // the services can bind those ports later.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            TcpListener gameProbe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            gameProbe.Start();
            m_Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            m_GamePort = ((IPEndPoint)gameProbe.LocalEndpoint).Port;
            probe.Stop();
            gameProbe.Stop();
        }

        public void Dispose()
        {
            if (m_Service != null)
            {
                m_Service.Stop();
            }

            if (m_GameService != null)
            {
                m_GameService.Stop();
            }

            // GameObject.Find returns null when a test built no root, hence the check.
            foreach (GameObject root in new[] { GameObject.Find("GameFramework") })
            {
                if (root != null)
                {
                    UnityEngine.Object.DestroyImmediate(root);
                }
            }
        }

        private void StartVersionService(bool forceUpdate)
        {
            // The repository's version.json is copied with the game port and the force-update flag
            // replaced; Replace matches only the exact text '"GAMESERVERPORT": 9000' and
            // '"NEEDFORCEUPDATE": false', so differently spaced text would be left as it was.
            string reply = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/GameServer/version.json"))
                .Replace("\"GAMESERVERPORT\": 9000", "\"GAMESERVERPORT\": " + m_GamePort)
                .Replace("\"NEEDFORCEUPDATE\": false", "\"NEEDFORCEUPDATE\": " + (forceUpdate ? "true" : "false"));
            string file = Path.Combine(m_Data, "version.json");
            File.WriteAllText(file, reply);
            m_Service = new VersionService(m_Port, file);
            m_Service.Start();
        }

        [Fact]
        public void VersionCheckThenEverySheetLoads()
        {
            StartVersionService(false);
            LaunchScene.Build("http://127.0.0.1:" + m_Port);
            bool loaded = false;
            GameEntry.Event.Subscribe(EventId.ModelLoadingSuccess, (s, e) => loaded = true);

            RunUntil(() => loaded);

            // The game server's address and port come from the served version file.
            Assert.Equal("127.0.0.1", GameEntry.Network.GameServer);
            Assert.Equal(m_GamePort, GameEntry.Network.GameServerPort);
            // Every CSV in Main/DataTables must have its models registered under its file name
            // without the extension.
            foreach (string sheet in Directory.GetFiles(Path.Combine(Application.dataPath, "Main/DataTables"), "*.csv"))
            {
                Assert.NotNull(GameEntry.Model.getModels<BaseModel>(Path.GetFileNameWithoutExtension(sheet)));
            }

            // The loadingtips sheet holds two rows.
            Assert.Equal(2, GameEntry.Model.getModels<LoadingTipsModel>("loadingtips").Count);
            // The local message box stays hidden when start-up succeeds.
            Assert.False(Find("MessageTipsLocal").activeSelf);
        }

        [Fact]
        public void PlayerDataFromTheGameServerOpensTheMainScreen()
        {
            StartVersionService(false);
            m_GameService = new GameService(m_GamePort, Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/GameServer/replies.json"));
            m_GameService.Start();
            LaunchScene.Build("http://127.0.0.1:" + m_Port);
            int pushes = 0;
            int loaded = 0;
            GameEntry.Event.Subscribe(EventId.ARActivityDataRefresh, (s, e) => pushes++);
            GameEntry.Event.Subscribe(EventId.LoadingComplete, (s, e) => loaded++);

            // Waits for the main procedure, form 1000 in the Default group and exactly one
            // LoadingComplete event.
            RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureMain && GameEntry.UI.HasUIForm(1000, "Default") && loaded == 1);

            Assert.Equal("Aria", Text("UI_Main/Header/Name"));
            Assert.Equal("Lv.12", Text("UI_Main/Header/Level"));
            // The AR activity count of 3 and the single refresh event must both come from the game
            // service's answers.
            Assert.Equal(3, GameEntry.Data.User.ARActivityTimes);
            Assert.Equal(1, pushes);
            Assert.False(Find("Loading").activeSelf);
            DateTime today = DateTime.UtcNow;
            // The notice day is saved as the UTC date with unpadded month and day, joined by '-'.
            Assert.Equal(today.Year + "-" + today.Month + "-" + today.Day, CommonUtils.GetLocalData("psk.notice.day", string.Empty));
        }

        [Fact]
        public void ForcedUpdateStopsBeforeTheVersionList()
        {
            StartVersionService(true);
            LaunchScene.Build("http://127.0.0.1:" + m_Port);

            // Start-up halts in ProcedureCheckVersion with no update prefix URI set.
            RunUntil(() => Find("MessageTipsLocal").activeSelf);

            Assert.Equal("D_UI_Need_Force_Update", Text("MessageTipsLocal/Message"));
            Assert.IsType<ProcedureCheckVersion>(GameEntry.Procedure.CurrentProcedure);
            Assert.Null(GameEntry.Resource.UpdatePrefixUri);
        }

        [Fact]
        public void VersionServiceDownShowsNetworkErrorAndItsButtonRestarts()
        {
            int builds = 0;
            // Engine.LaunchScene is replaced by a counting builder so that the restart from the
            // Sure button can be seen; it is reset to null at the end.
            Engine.LaunchScene = () =>
            {
                builds++;
                LaunchScene.Build("http://127.0.0.1:" + m_Port);
            };
            Engine.LaunchScene();

            // No version service was started, so nothing listens on m_Port and the check fails.
            RunUntil(() => Find("MessageTipsLocal").activeSelf);
            Assert.Equal("D_UI_Net_Wrong", Text("MessageTipsLocal/Message"));
            // The log upload to the same service fails too, once, and is not sent again.
            int failures = 0;
            GameEntry.Event.Subscribe(UnityGameFramework.Runtime.EventId.WebRequestFailure, (s, e) => failures++);
            ((ProcedureCheckVersion)GameEntry.Procedure.CurrentProcedure).LogErrorToServer("offline");
            RunUntil(() => failures > 0);
            // Waiting a further second shows that no retry follows the one failure.
            Wait(1f);
            Assert.Equal(1, failures);

            Click("MessageTipsLocal/OneButton/Sure");

            // The first build plus the restart make two.
            Assert.Equal(2, builds);
            Assert.False(Find("MessageTipsLocal").activeSelf);
            Engine.LaunchScene = null;
        }
    }
}
