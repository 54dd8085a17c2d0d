using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using GameServer;
using Player;
using ProtoBuf;
using UnityEngine;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// The game as the player starts it, with the data sheets loaded and the network connected to
    /// a loopback peer that the test plays the game server with.
    /// </summary>
    public sealed class TestGame : IDisposable
    {
        private readonly TcpListener m_Server = new TcpListener(IPAddress.Loopback, 0);
        private readonly NetworkStream m_Peer;
        private readonly VersionService m_Versions;

        public TestGame()
        {
            Environment.SetEnvironmentVariable("GAMECLIENT_DATA", Directory.CreateTempSubdirectory().FullName);
            m_Server.Start();
            Root = LaunchScene.Build("http://127.0.0.1:1");
            bool loaded = false;
            GameEntry.Event.Subscribe(EventId.ModelLoadingSuccess, (s, e) => loaded = true);
            GameEntry.Model.InitSystemData(string.Empty);
            GameEntry.Network.GameServer = "127.0.0.1";
            GameEntry.Network.GameServerPort = ((IPEndPoint)m_Server.LocalEndpoint).Port;
            GameEntry.Network.Connect();
            m_Peer = m_Server.AcceptTcpClient().GetStream();
            m_Peer.ReadTimeout = 5000;
            bool connected = false;
            GameEntry.Event.Subscribe(EventId.ServerConnected, (s, e) => connected = true);
            RunUntil(() => loaded && connected);
        }

        /// <summary>
        /// The game started as the player starts it, against the version service stand-in, which
        /// names this peer as the game server; the startup's "player.get.info" is answered with the
        /// player's data at this level (SignIn), and frames run until the main screen is open.
        /// </summary>
        public TestGame(int level)
        {
            Environment.SetEnvironmentVariable("GAMECLIENT_DATA", Directory.CreateTempSubdirectory().FullName);
            m_Server.Start();
            string url;
            m_Versions = StartedGame.StartVersions(((IPEndPoint)m_Server.LocalEndpoint).Port, out url);
            Root = LaunchScene.Build(url);
            RunUntil(() => m_Server.Pending());
            m_Peer = m_Server.AcceptTcpClient().GetStream();
            m_Peer.ReadTimeout = 5000;
            Request<CSPlayerInfo>("player.get.info");
            SignIn(level);
            RunUntil(() => GameEntry.Procedure.CurrentProcedure is ProcedureMain && GameEntry.UI.HasUIForm(1000, "Default"));
        }

        public GameObject Root { get; private set; }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(Root);
            m_Server.Stop();
            if (m_Versions != null)
            {
                m_Versions.Stop();
            }
        }

        /// <summary>
        /// Runs frames until done holds, for fifteen seconds at most.
        /// </summary>
        public static void RunUntil(Func<bool> done)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(15);
            while (!done() && DateTime.UtcNow < end)
            {
                Engine.Frame(0.02f);
                System.Threading.Thread.Sleep(2);
            }

            if (!done())
            {
                throw new TimeoutException("The game did not get there.");
            }
        }

        /// <summary>
        /// Runs build as on a device whose locale writes one and a half as "1,5", and gives back
        /// what it built.
        /// </summary>
        public static T WithCommaDecimals<T>(Func<T> build)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                return build();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Runs frames for that much game time.
        /// </summary>
        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            RunUntil(() => Time.time >= end);
        }

        /// <summary>
        /// Builds the prefab at this asset path, as the resource stand-in builds a screen, and
        /// wakes it.
        /// </summary>
        public static GameObject Build(string assetName)
        {
            GameObject built = UnityGameFramework.Runtime.Prefab.Build(assetName);
            built.SetActive(true);
            return built;
        }

        /// <summary>
        /// The object at this path among the open screens, or null.
        /// </summary>
        public static GameObject Find(string path)
        {
            Transform found = GameEntry.UI.InstanceRoot.Find(path);
            return found == null ? null : found.gameObject;
        }

        /// <summary>
        /// Touches the widget at this path, as the player's click does, and runs a frame.
        /// </summary>
        public static void Click(string path)
        {
            Find(path).SendMessage("OnClick");
            Engine.Frame(0f);
        }

        public static string Text(string path)
        {
            return Find(path).GetComponent<UILabel>().text;
        }

        public static byte[] Frame(string route, byte[] body)
        {
            byte[] routeBytes = Encoding.UTF8.GetBytes(route);
            int length = 2 + routeBytes.Length + body.Length;
            MemoryStream frame = new MemoryStream();
            frame.Write(new[] { (byte)(length >> 24), (byte)(length >> 16), (byte)(length >> 8), (byte)length, (byte)(routeBytes.Length >> 8), (byte)routeBytes.Length }, 0, 6);
            frame.Write(routeBytes, 0, routeBytes.Length);
            frame.Write(body, 0, body.Length);
            return frame.ToArray();
        }

        /// <summary>
        /// Sends a frame to the game as the server would, and runs frames until its handler's
        /// events are out.
        /// </summary>
        public void Reply<T>(string route, T message)
        {
            MemoryStream body = new MemoryStream();
            Serializer.Serialize(body, message);
            Send(Frame(route, body.ToArray()));
        }

        /// <summary>
        /// Answers the request of that route with an error, as the server would.
        /// </summary>
        public void ReplyError(string route)
        {
            Send(Frame("error", Encoding.UTF8.GetBytes(route)));
        }

        private void Send(byte[] frame)
        {
            m_Peer.Write(frame);
            Settle();
        }

        /// <summary>
        /// Closes the connection, as the server does when it stops, and runs frames while the
        /// game hears of it.
        /// </summary>
        public void Hangup()
        {
            m_Peer.Close();
            Settle();
        }

        private static void Settle()
        {
            int frames = 0;
            DateTime until = DateTime.UtcNow.AddMilliseconds(100);
            RunUntil(() => ++frames > 10 && DateTime.UtcNow > until);
        }

        /// <summary>
        /// The message of the nth frame that the game server stand-in's replies file lists under
        /// this route.
        /// </summary>
        public static T Example<T>(string route, int nth = 0)
        {
            string replies = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.dataPath), "stubs/GameServer/replies.json"));
            JsonElement body = JsonDocument.Parse(replies).RootElement.GetProperty(route).GetProperty("replies")[nth].GetProperty("body");
            return body.Deserialize<T>(new JsonSerializerOptions { IncludeFields = true, PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate });
        }

        /// <summary>
        /// The next frame the game sent, once frames have run until it is there: its route and
        /// body.
        /// </summary>
        public T Request<T>(string expectedRoute)
        {
            RunUntil(() => m_Peer.DataAvailable);
            BinaryReader reader = new BinaryReader(m_Peer);
            byte[] header = reader.ReadBytes(6);
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            int routeLength = (header[4] << 8) | header[5];
            string route = Encoding.UTF8.GetString(reader.ReadBytes(routeLength));
            byte[] body = reader.ReadBytes(length - 2 - routeLength);
            if (route != expectedRoute)
            {
                throw new InvalidDataException("Expected '" + expectedRoute + "', got '" + route + "'.");
            }

            return Serializer.Deserialize<T>(new MemoryStream(body));
        }

        /// <summary>
        /// The player's data, as "player.get.info" brings it, with the server's time.
        /// </summary>
        public void SignIn(int level)
        {
            PBPlayerInfo info = new PBPlayerInfo { UserId = "10001", nick = "Aria", level = level, country = "FR", serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
            info.Leader.Add(new PBHeroInfo { Id = "L1", Tid = 1, SkinId = 1, Level = level });
            Reply("player.get.info", info);
        }
    }
}
