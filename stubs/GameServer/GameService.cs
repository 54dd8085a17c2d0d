// Stand-in for the game's servers (game server), written for this project: talks the client's
// framed protobuf protocol over TCP on 127.0.0.1 and answers each route with the frames listed for
// it in a replies file.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// TCP service for the client's network component. A frame is a 4-byte big-endian length N
    /// (every byte after it), a 2-byte big-endian route length R, the UTF-8 route and the protobuf
    /// body. The replies file is read again at each connection; see <see cref="ReplyTable"/>.
    /// </summary>
    public sealed class GameService
    {
        private const int MaxFrameLength = 16 * 1024 * 1024;

        /// <summary>
        /// The route of the frame that answers a request with an error; its body is the request's
        /// route in UTF-8.
        /// </summary>
        private const string ErrorRoute = "error";

        private readonly int m_Port;
        private readonly string m_RepliesPath;
        private TcpListener m_Listener = null;
        private Thread m_Thread = null;

        /// <summary>
        /// Makes a service for the given port and replies file.
        /// </summary>
        public GameService(int port, string repliesPath)
        {
            m_Port = port;
            m_RepliesPath = repliesPath;
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port and accepting clients on a background thread.
        /// </summary>
        public void Start()
        {
            m_Listener = new TcpListener(IPAddress.Loopback, m_Port);
            m_Listener.Start();

            m_Thread = new Thread(Run);
            m_Thread.IsBackground = true;
            m_Thread.Name = "GameService";
            m_Thread.Start();

            Program.WriteLine("game server on 127.0.0.1:" + m_Port);
        }

        /// <summary>
        /// Stops listening and waits for the accepting thread to end; open connections are left to
        /// end with the process.
        /// </summary>
        public void Stop()
        {
            m_Listener.Stop();
            m_Thread.Join();
        }

        private void Run()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Name = "GameService connection";
                thread.Start();
            }
        }

        /// <summary>
        /// Sends the "connect" frames, then answers each frame received until the client leaves.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                Program.WriteLine("connect " + client.Client.RemoteEndPoint);
                try
                {
                    ReplyTable replies = ReplyTable.Load(m_RepliesPath);
                    NetworkStream stream = client.GetStream();
                    ReplyTable.Entry entry = replies.Find(ReplyTable.ConnectKey);
                    if (entry != null)
                    {
                        SendReplies(stream, entry);
                    }

                    string route;
                    byte[] body;
                    while (ReadFrame(stream, out route, out body))
                    {
                        entry = route == ReplyTable.ConnectKey ? null : replies.Find(route);
                        if (entry == null)
                        {
                            Program.WriteLine("recv " + route + " (no replies listed)");
                            continue;
                        }

                        Program.WriteLine("recv " + route + " " + DescribeRequest(entry.RequestType, body));
                        SendReplies(stream, entry);
                    }
                }
                catch (Exception exception)
                {
                    Program.WriteLine("error: " + exception.Message);
                }
            }

            Program.WriteLine("disconnect");
        }

        /// <summary>
        /// The request as JSON when its type is named and known, else its length.
        /// </summary>
        private static string DescribeRequest(string typeName, byte[] body)
        {
            string length = body.Length + " bytes";
            if (typeName == null)
            {
                return length;
            }

            Type type = MessageCodec.FindType(typeName);
            if (type == null)
            {
                return length + " (no message type " + typeName + ")";
            }

            try
            {
                return MessageCodec.ToJson(MessageCodec.Decode(type, body));
            }
            catch (Exception exception)
            {
                return length + " (not a " + typeName + ": " + exception.Message + ")";
            }
        }

        /// <summary>
        /// Sends the entry's frames in order; a frame whose message can't be made is logged and left out.
        /// </summary>
        private static void SendReplies(Stream stream, ReplyTable.Entry entry)
        {
            foreach (ReplyTable.Reply reply in entry.Replies)
            {
                if (reply.IsError)
                {
                    WriteFrame(stream, ErrorRoute, Encoding.UTF8.GetBytes(reply.Route));
                    Program.WriteLine("send " + ErrorRoute + " " + reply.Route);
                    continue;
                }

                Type type = MessageCodec.FindType(reply.Type);
                if (type == null)
                {
                    Program.WriteLine("error: no message type " + reply.Type + " for " + reply.Route);
                    continue;
                }

                byte[] body;
                try
                {
                    body = MessageCodec.Encode(type, reply.Body);
                }
                catch (Exception exception)
                {
                    Program.WriteLine("error: " + reply.Route + " " + reply.Type + ": " + exception.Message);
                    continue;
                }

                WriteFrame(stream, reply.Route, body);
                Program.WriteLine("send " + reply.Route + " " + reply.Type);
            }
        }

        /// <summary>
        /// Reads one frame; false when the client closed the connection between frames.
        /// </summary>
        private static bool ReadFrame(Stream stream, out string route, out byte[] body)
        {
            route = null;
            body = null;
            byte[] header = new byte[4];
            int read = stream.ReadAtLeast(header, header.Length, false);
            if (read == 0)
            {
                return false;
            }

            if (read < header.Length)
            {
                throw new EndOfStreamException("connection closed inside a frame length");
            }

            int length = BinaryPrimitives.ReadInt32BigEndian(header);
            if (length < 2 || length > MaxFrameLength)
            {
                throw new InvalidDataException("bad frame length " + length);
            }

            byte[] frame = new byte[length];
            stream.ReadExactly(frame, 0, length);
            int routeLength = BinaryPrimitives.ReadUInt16BigEndian(frame);
            if (routeLength > length - 2)
            {
                throw new InvalidDataException("bad route length " + routeLength + " in a frame of " + length);
            }

            route = Encoding.UTF8.GetString(frame, 2, routeLength);
            body = new byte[length - 2 - routeLength];
            Array.Copy(frame, 2 + routeLength, body, 0, body.Length);
            return true;
        }

        private static void WriteFrame(Stream stream, string route, byte[] body)
        {
            byte[] routeBytes = Encoding.UTF8.GetBytes(route);
            if (routeBytes.Length > ushort.MaxValue)
            {
                throw new InvalidDataException("route too long: " + route);
            }

            int length = 2 + routeBytes.Length + body.Length;
            byte[] frame = new byte[4 + length];
            BinaryPrimitives.WriteInt32BigEndian(frame, length);
            BinaryPrimitives.WriteUInt16BigEndian(frame.AsSpan(4), (ushort)routeBytes.Length);
            routeBytes.CopyTo(frame, 6);
            body.CopyTo(frame, 6 + routeBytes.Length);
            stream.Write(frame, 0, frame.Length);
        }
    }
}
