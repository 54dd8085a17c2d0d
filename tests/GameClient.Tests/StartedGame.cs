using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServer;
using Player;
using UnityEngine;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;
using Object = UnityEngine.Object;

namespace GameClient.Tests
{
    /// <summary>
    /// The game started as the player starts it, against the version service and the game
    /// server stand-ins (with the repository's replies), up to the main screen.
    /// </summary>
    public sealed class StartedGame : IDisposable
    {
        private readonly VersionService m_Versions;
        private readonly GameService m_Server;

        /// <summary>
        /// Starts both stand-ins on free ports and the game against them, and runs frames until
        /// the main screen is open; if it does not open, what was started is stopped again.
        /// </summary>
        public StartedGame()
        {
            string data = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("GAMECLIENT_DATA", data);
            TcpListener versionProbe = new TcpListener(IPAddress.Loopback, 0);
            TcpListener serverProbe = new TcpListener(IPAddress.Loopback, 0);
            versionProbe.Start();
            serverProbe.Start();
            int versionPort = ((IPEndPoint)versionProbe.LocalEndpoint).Port;
            int serverPort = ((IPEndPoint)serverProbe.LocalEndpoint).Port;
            versionProbe.Stop();
            serverProbe.Stop();
            string root = Path.GetDirectoryName(Application.dataPath);
            string version = Path.Combine(data, "version.json");
            File.WriteAllText(version, File.ReadAllText(Path.Combine(root, "stubs/GameServer/version.json"))
                .Replace("\"GAMESERVERPORT\": 9000", "\"GAMESERVERPORT\": " + serverPort));
            m_Versions = new VersionService(versionPort, version);
            m_Versions.Start();
            m_Server = new GameService(serverPort, Path.Combine(root, "stubs/GameServer/replies.json"));
            m_Server.Start();
            try
            {
                LaunchScene.Build("http://127.0.0.1:" + versionPort);
                TestGame.RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureMain && GameEntry.UI.HasUIForm(1000, "Default"));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Stops both stand-ins and destroys the game's root.
        /// </summary>
        public void Dispose()
        {
            m_Versions.Stop();
            m_Server.Stop();
            Object.DestroyImmediate(GameObject.Find("GameFramework"));
        }
    }
}
