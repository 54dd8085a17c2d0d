using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Player;
using ProtoBuf;
using UnityEngine;
using Xunit;
using Zalvevex.RPG.GameClient;
using GameEntry = Zalvevex.RPG.GameClient.GameEntry;

namespace GameClient.Tests
{
    /// <summary>
    /// The network component against a loopback server that reads and writes raw frames.
    /// </summary>
    public sealed class NetworkTests : IDisposable
    {
        private readonly TcpListener m_Server = new TcpListener(IPAddress.Loopback, 0);
        private readonly GameObject m_Root;
        private NetworkStream m_Peer;

        public NetworkTests()
        {
            m_Server.Start();
            m_Root = LaunchScene.Build("http://127.0.0.1:1");
            GameEntry.Network.GameServer = "127.0.0.1";
            GameEntry.Network.GameServerPort = ((IPEndPoint)m_Server.LocalEndpoint).Port;
            GameEntry.Network.Connect();
            m_Peer = m_Server.AcceptTcpClient().GetStream();
            m_Peer.ReadTimeout = 5000;
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(m_Root);
            m_Server.Stop();
        }

        private static byte[] Frame(string route, byte[] body)
        {
            byte[] routeBytes = Encoding.UTF8.GetBytes(route);
            int length = 2 + routeBytes.Length + body.Length;
            MemoryStream frame = new MemoryStream();
            frame.Write(new[] { (byte)(length >> 24), (byte)(length >> 16), (byte)(length >> 8), (byte)length, (byte)(routeBytes.Length >> 8), (byte)routeBytes.Length }, 0, 6);
            frame.Write(routeBytes, 0, routeBytes.Length);
            frame.Write(body, 0, body.Length);
            return frame.ToArray();
        }

        private static void RunUntil(Func<bool> done)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(5);
            while (!done() && DateTime.UtcNow < end)
            {
                Engine.Frame(0f);
                System.Threading.Thread.Sleep(5);
            }
        }

        [Fact]
        public void SendWritesOneFrameWithRouteAndBody()
        {
            bool connected = false;
            GameEntry.Event.Subscribe(EventId.ServerConnected, (s, e) => connected = true);
            RunUntil(() => connected);

            GameEntry.Network.Send("aract.event", new SCArActTimes { times = 7 });

            BinaryReader reader = new BinaryReader(m_Peer);
            byte[] header = reader.ReadBytes(6);
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            int routeLength = (header[4] << 8) | header[5];
            Assert.Equal("aract.event", Encoding.UTF8.GetString(reader.ReadBytes(routeLength)));
            byte[] body = reader.ReadBytes(length - 2 - routeLength);
            Assert.Equal(7, Serializer.Deserialize<SCArActTimes>(new MemoryStream(body)).times);
        }

        [Fact]
        public void ReplyReachesItsHandlerWhichUpdatesDataAndFiresOnTheNextUpdate()
        {
            MemoryStream body = new MemoryStream();
            Serializer.Serialize(body, new PBPlayerInfo { UserId = "10001", nick = "Aria", level = 12 });
            int fired = 0;
            GameEntry.Event.Subscribe(EventId.UpdatePlayerData, (s, e) => fired++);
            m_Peer.Write(Frame("no.such.route", new byte[0]));
            m_Peer.Write(Frame("player.get.info", body.ToArray()));

            RunUntil(() => GameEntry.Data.User.Nick == "Aria");
            Assert.Equal("Aria", GameEntry.Data.User.Nick);
            Assert.Equal(12, GameEntry.Data.User.UserLevel);
            Assert.Equal(0, fired);

            Engine.Frame(0f);
            Assert.Equal(1, fired);
        }
    }
}
