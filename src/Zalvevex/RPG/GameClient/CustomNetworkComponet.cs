/*
 * Keeps one TCP connection to the game server and moves messages both ways between a background
 * thread and Unity's main thread. Connect starts a thread that connects, reads whole frames and
 * queues each route and body in m_Received. Update, on the main thread, drains that queue and
 * passes each body to the handler that Awake registered for its route. A frame on the error route
 * becomes a NetworkResponseError event instead. Send writes frames from the caller's thread under
 * a lock. m_Client marks the current connection, so a thread left over from an earlier connection
 * can neither log nor clear m_Connected.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameFramework;
using ProtoBuf;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The connection to the game server: GameEntry.Network. Its settings point at this machine
    /// until the version service names the game server. Each message is one frame: a 4-byte
    /// big-endian length of the rest, a 2-byte big-endian route length, the UTF-8 route and the
    /// protobuf body. Received frames are handed, in Update, to the handler registered for their
    /// route.
    /// </summary>
    public class CustomNetworkComponet : GameFrameworkComponent
    {
        /// <summary>
        /// The route of the frame by which the game server answers a request with an error; its
        /// body is the request's route in UTF-8.
        /// </summary>
        private const string ErrorRoute = "error";

        /// <summary>
        /// These Inspector-editable defaults are read only when Connect runs, so a change made
        /// later takes effect at the next Connect.
        /// </summary>
        [SerializeField]
        private string m_ResourceUrl = "http://127.0.0.1:8080";

        [SerializeField]
        private string m_GameServer = "127.0.0.1";

        [SerializeField]
        private int m_GameServerPort = 9000;

        /// <summary>
        /// Filled once in Awake and read only by Update on the main thread.
        /// </summary>
        private readonly Dictionary<string, BasePacketHandler> m_Handlers = new Dictionary<string, BasePacketHandler>();
        /// <summary>
        /// The receive thread writes to this queue and the main thread reads from it, so it needs
        /// to be a concurrent queue.
        /// </summary>
        private readonly ConcurrentQueue<KeyValuePair<string, byte[]>> m_Received = new ConcurrentQueue<KeyValuePair<string, byte[]>>();
        /// <summary>
        /// The receive thread compares its own client with this field to tell whether it is still
        /// the current connection; Disconnect sets it to null.
        /// </summary>
        private TcpClient m_Client;
        private NetworkStream m_Stream;
        /// <summary>
        /// Written on the receive thread and read by Send and Update on the main thread.
        /// </summary>
        private volatile bool m_Connected;
        /// <summary>
        /// Used only on the main thread, so that ServerConnected fires once per connection;
        /// Disconnect resets it.
        /// </summary>
        private bool m_ConnectedFired;

        /// <summary>
        /// The address of the version service.
        /// </summary>
        public string ResourceUrl
        {
            get
            {
                return m_ResourceUrl;
            }
            set
            {
                m_ResourceUrl = value;
            }
        }

        public string GameServer
        {
            get
            {
                return m_GameServer;
            }
            set
            {
                m_GameServer = value;
            }
        }

        public int GameServerPort
        {
            get
            {
                return m_GameServerPort;
            }
            set
            {
                m_GameServerPort = value;
            }
        }

        protected internal override void Awake()
        {
            base.Awake();
            RegisterHandlers();
        }

        /// <summary>
        /// Each handler under the route of the request it answers, or of the push it takes.
        /// </summary>
        private void RegisterHandlers()
        {
            m_Handlers["player.get.info"] = new PlayerInfoHandler();
            m_Handlers["player.view.infos"] = new ViewPlayerInfosHandler();
            m_Handlers["player.view.info"] = new ViewPlayerInfoHandler();
            m_Handlers["aract.times"] = new ARActivityHandler();
            // A single handler object serves both routes; the same holds for the two battle-enter
            // routes below.
            m_Handlers["arena.list"] = m_Handlers["arena.refresh"] = new ArenaHandler();
            m_Handlers["arena.view.player"] = new ArenaItemHandler();
            m_Handlers["challenge.tip"] = new ChallengeTipHandler();
            m_Handlers["challenge.list"] = new ChallengeMiscHandler();
            m_Handlers["challenge.view.fight.results"] = new ChallengeReportHandler();
            m_Handlers["challenge.view.target"] = new ChallengeViewTargetHandler();
            m_Handlers["challenge.reward.score"] = new ChallengeScoreRewardHandler();
            m_Handlers["challenge.reward.rank"] = new ChallengeRankRewardHandler();
            m_Handlers["challenge.buy"] = new ChallengeBuyHandler();
            m_Handlers["alliance.info.change"] = new AllianceInfoChangeHandler();
            m_Handlers["alliance.list"] = new AllianceListHandler();
            m_Handlers["alliance.invite.msgs"] = new AllianceInviteMsgHandler();
            m_Handlers["alliance.accept.invite"] = new AcceptInviteHandler();
            m_Handlers["alliance.approve.apply"] = new ApproveApplyHandler();
            m_Handlers["alliance.change.announce"] = new ChangeAllianceAnnounceHandler();
            m_Handlers["alliance.change.name"] = new ChangeAllianceNameHandler();
            m_Handlers["alliance.kick.out"] = new KickOutHandler();
            m_Handlers["alliance.leave"] = new LeaveAllianceHandler();
            m_Handlers["alliance.modify.job"] = new ModifyJobHandler();
            m_Handlers["alliance.notice.apply"] = new NoticeApplyHandler();
            m_Handlers["alliance.recruit"] = new RecruitHandler();
            m_Handlers["alliance.sub.member"] = new SubMemberHandler();
            m_Handlers["alliance.invite"] = new AllianceInviteHandler();
            m_Handlers["alliance.search"] = new ClanSearchHandler();
            m_Handlers["alliance.info"] = new AllianceInfoHandler();
            m_Handlers["alliance.apply.join"] = new ApplyJoinHandler();
            m_Handlers["alliance.create"] = new CreateAllianceHandler();
            m_Handlers["home.castle.tax"] = new TaxHandler();
            m_Handlers["home.castle"] = new CastleHandler();
            m_Handlers["home.assembly"] = new AssemblyHandler();
            m_Handlers["chat.notify"] = new ChatNotifyHandler();
            m_Handlers["team.pve.join"] = new PveTeamJoinHandler();
            m_Handlers["team.pve.leave"] = new PveTeamLeaveHandler();
            m_Handlers["team.pve.invite"] = new PveTeamInviteHandler();
            m_Handlers["team.pve.update.push"] = new PveTeamUpdatePushHandler();
            m_Handlers["team.pve.kicked.push"] = new PveTeamKickedPushHandler();
            m_Handlers["team.pve.invite.push"] = new PveTeamInvitePushHandler();
            m_Handlers["friend.get.online.info"] = new FriendOnlineInfoHandler();
            m_Handlers["chat.create.session"] = new CreateChatSessionHandler();
            m_Handlers["chat.black"] = new ChatBlackHandler();
            m_Handlers["task.list"] = new TaskListHandler();
            m_Handlers["task.teach.info"] = new TeachTaskInfoHandler();
            m_Handlers["task.teach.completion.reward"] = new TeachTaskCompletionHandler();
            m_Handlers["activity.list"] = new ActivityHandler();
            m_Handlers["activity.reward"] = new ActivityRewardHandler();
            m_Handlers["aract.event"] = new ARActEventHandler();
            m_Handlers["aract.reward"] = new ARActRewardHandler();
            m_Handlers["hero.extract"] = new HeroExtractHandler();
            m_Handlers["battlearray.edit"] = new HeroTeamHandler();
            m_Handlers["pet.add.exp"] = new PetAddExpHandler();
            m_Handlers["pet.list"] = new PetListHandler();
            m_Handlers["equip.list"] = new EquipListHandler();
            m_Handlers["battle.support.hero"] = new BattleSupportHeroHandler();
            m_Handlers["player.mod.list"] = new AvatorHandler();
            m_Handlers["player.alter.mod"] = new AvatorChangeHandler();
            m_Handlers["player.change.name"] = new ChangeNameHandler();
            m_Handlers["player.marking"] = new MarkingHandler();
            m_Handlers["battle.enter.phase"] = m_Handlers["battle.enter.team.fight"] = new EnterBattleHandler();
            m_Handlers["battle.action.start"] = new ActionStartHandler();
            m_Handlers["battle.action.end"] = new ActionEndHandler();
            m_Handlers["battle.action"] = new BattleActionHandler();
            m_Handlers["battle.choose.skill"] = new ChooseSkillHandler();
            m_Handlers["battle.choose.targets"] = new ChooseTargetHandler();
            m_Handlers["battle.ai.change"] = new AiChangeHandler();
            m_Handlers["battle.end.phase"] = new EndChapterBattleHandler();
            m_Handlers["chapter.get.all"] = new ChapterGetAllHandler();
        }

        /// <summary>
        /// Connects to GameServer:GameServerPort; ServerConnected is raised once connected.
        /// </summary>
        public void Connect()
        {
            // Closing the previous client makes its thread's blocking read fail. Because m_Client
            // has changed by then, that thread ends quietly.
            Disconnect();
            // Host and port are copied before the thread starts, so changing the settings later
            // does not affect this attempt.
            string host = m_GameServer;
            int port = m_GameServerPort;
            TcpClient client = new TcpClient();
            m_Client = client;
            // The connect itself runs on the thread, so Connect returns at once, and a failure to
            // connect is only logged.
            Thread thread = new Thread(() => Receive(client, host, port));
            // A background thread does not keep the process alive on exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive(TcpClient client, string host, int port)
        {
            try
            {
                client.Connect(host, port);
                // m_Stream is set before the volatile write of m_Connected, so any thread that
                // sees m_Connected as true also sees the stream.
                m_Stream = client.GetStream();
                m_Connected = true;
                byte[] header = new byte[4];
                // When the server closes the stream, ReadFully returns false and the loop ends
                // without an exception.
                while (ReadFully(m_Stream, header))
                {
                    // Big-endian: the bytes 00 00 00 10 give 16. The value counts the route-length
                    // field, the route and the body, but not these four bytes.
                    int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
                    byte[] frame = new byte[length];
                    if (!ReadFully(m_Stream, frame))
                    {
                        break;
                    }

                    // For a 16-byte frame starting 00 0C, the route takes 12 bytes after the two
                    // length bytes, and the body gets 16 - 2 - 12 = 2 bytes.
                    int routeLength = (frame[0] << 8) | frame[1];
                    string route = Encoding.UTF8.GetString(frame, 2, routeLength);
                    byte[] body = new byte[length - 2 - routeLength];
                    Array.Copy(frame, 2 + routeLength, body, 0, body.Length);
                    // Handlers never run on this thread; Update dispatches them on the main
                    // thread.
                    m_Received.Enqueue(new KeyValuePair<string, byte[]>(route, body));
                }

                // A client closed by Disconnect also ends up here, but it is no longer current, so
                // no warning is logged.
                if (m_Client == client)
                {
                    Log.Warning("Game server {0}:{1} closed the connection.", host, port);
                }
            }
            catch (Exception e)
            {
                if (m_Client == client)
                {
                    Log.Error("Game server {0}:{1}: {2}", host, port, e.Message);
                }
            }

            // Only the current connection clears the flag, so an old thread cannot mark a newer
            // connection as down.
            if (m_Client == client)
            {
                m_Connected = false;
            }
        }

        /// <summary>
        /// Read may return fewer bytes than asked for, so it is called again until the buffer is
        /// full. A return of 0 means end of stream, and any partial data is then discarded. An
        /// empty buffer returns true at once.
        /// </summary>
        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }

                read += n;
            }

            return true;
        }

        /// <summary>
        /// Sends the message to the game server under the route.
        /// </summary>
        public void Send<T>(string route, T msg)
        {
            // A request made while disconnected fails at once through NetworkResponseError, so
            // code waiting for the reply treats it like a server error.
            if (!m_Connected)
            {
                Log.Warning("Send '{0}' while not connected.", route);
                FireResponseError(route);
                return;
            }

            MemoryStream body = new MemoryStream();
            // The body is serialized to memory first, so its length is known before the header is
            // written.
            Serializer.Serialize(body, msg);
            byte[] routeBytes = Encoding.UTF8.GetBytes(route);
            // The route "pet.list" (8 bytes) with a 20-byte body gives 2 + 8 + 20 = 30. The header
            // is then 00 00 00 1E followed by the route length 00 08.
            int length = 2 + routeBytes.Length + (int)body.Length;
            MemoryStream frame = new MemoryStream();
            frame.Write(new[] { (byte)(length >> 24), (byte)(length >> 16), (byte)(length >> 8), (byte)length, (byte)(routeBytes.Length >> 8), (byte)routeBytes.Length }, 0, 6);
            frame.Write(routeBytes, 0, routeBytes.Length);
            body.WriteTo(frame);
            try
            {
                lock (this)
                {
                    // GetBuffer can be longer than the data, so only frame.Length bytes are
                    // written. The lock keeps frames from concurrent Sends from interleaving on
                    // the stream.
                    m_Stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
                }
            }
            catch (IOException e)
            {
                Log.Error("Send '{0}' failed: {1}", route, e.Message);
                FireResponseError(route);
                return;
            }

            Log.Info("Send '{0}'.", route);
        }

        /// <summary>
        /// Raises NetworkResponseError with the route of the request that failed.
        /// </summary>
        private void FireResponseError(string route)
        {
            // The route is the payload, so handlers read the failed route from stringData.
            GameEntry.Event.Fire(this, new CommonEventArgs((int)EventId.NetworkResponseError, route));
        }

        private void Update()
        {
            // ServerConnected is raised on the main thread, in the first Update after the receive
            // thread sets m_Connected.
            if (m_Connected && !m_ConnectedFired)
            {
                m_ConnectedFired = true;
                Log.Info("Connected to game server {0}:{1}.", m_GameServer, m_GameServerPort);
                GameEntry.Event.Fire(EventId.ServerConnected, new CommonEventArgs((int)EventId.ServerConnected));
            }

            KeyValuePair<string, byte[]> frame;
            // Each Update drains every queued frame, in the order the frames arrived.
            while (m_Received.TryDequeue(out frame))
            {
                // Error frames are checked before the handler lookup, so no handler ever receives
                // this route.
                if (frame.Key == ErrorRoute)
                {
                    string failed = Encoding.UTF8.GetString(frame.Value);
                    Log.Warning("The game server answered '{0}' with an error.", failed);
                    FireResponseError(failed);
                    continue;
                }

                BasePacketHandler handler;
                if (!m_Handlers.TryGetValue(frame.Key, out handler))
                {
                    Log.Warning("No handler for route '{0}'; dropped.", frame.Key);
                    continue;
                }

                // Handlers run on the main thread, where they can update GameEntry.Data and fire
                // events.
                handler.Handle(frame.Value);
            }
        }

        /// <summary>
        /// Closes the connection, if there is one.
        /// </summary>
        public void Disconnect()
        {
            // Resetting both flags makes the next connection raise ServerConnected again.
            m_Connected = false;
            m_ConnectedFired = false;
            if (m_Client != null)
            {
                TcpClient client = m_Client;
                // m_Client is cleared before Close, so the receive thread sees that it is no
                // longer current when its read fails, and it neither logs nor touches the flags.
                m_Client = null;
                client.Close();
            }
        }

        private void OnDestroy()
        {
            // Closing the socket here ends the receive thread's blocking read when the component
            // goes away.
            Disconnect();
        }
    }
}
