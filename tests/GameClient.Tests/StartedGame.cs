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
            Environment.SetEnvironmentVariable("GAMECLIENT_DATA", Directory.CreateTempSubdirectory().FullName);
            TcpListener serverProbe = new TcpListener(IPAddress.Loopback, 0);
            serverProbe.Start();
            int serverPort = ((IPEndPoint)serverProbe.LocalEndpoint).Port;
            serverProbe.Stop();
            string url;
            m_Versions = StartVersions(serverPort, out url);
            m_Server = new GameService(serverPort, Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/GameServer/replies.json"));
            m_Server.Start();
            try
            {
                LaunchScene.Build(url);
                TestGame.RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureMain && GameEntry.UI.HasUIForm(1000, "Default"));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Starts the version service stand-in on a free port, with the shipped version file
        /// naming the game server on serverPort; url is its address for the player.
        /// </summary>
        internal static VersionService StartVersions(int serverPort, out string url)
        {
            TcpListener versionProbe = new TcpListener(IPAddress.Loopback, 0);
            versionProbe.Start();
            int versionPort = ((IPEndPoint)versionProbe.LocalEndpoint).Port;
            versionProbe.Stop();
            string version = Path.Combine(Environment.GetEnvironmentVariable("GAMECLIENT_DATA"), "version.json");
            File.WriteAllText(version, File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/GameServer/version.json"))
                .Replace("\"GAMESERVERPORT\": 9000", "\"GAMESERVERPORT\": " + serverPort));
            VersionService versions = new VersionService(versionPort, version);
            versions.Start();
            url = "http://127.0.0.1:" + versionPort;
            return versions;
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
