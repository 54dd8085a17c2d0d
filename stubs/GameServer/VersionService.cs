// Stand-in for the game's servers (version service), written for this project: answers the
// client's version request over HTTP on 127.0.0.1 with a JSON file's bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// HTTP service that answers /gameplatform/version/getVersionInfo with the reply file, read at
    /// each request, and takes the client's log lines at /clientLog.php (logged above); any other
    /// path gets 404.
    /// </summary>
    public sealed class VersionService
    {
        private const string VersionInfoPath = "/gameplatform/version/getVersionInfo";
        private const string ClientLogPath = "/clientLog.php";

        private readonly int m_Port;
        private readonly string m_ReplyPath;
        private HttpListener m_Listener = null;
        private Thread m_Thread = null;

        /// <summary>
        /// Makes a service for the given port and reply file.
        /// </summary>
        public VersionService(int port, string replyPath)
        {
            m_Port = port;
            m_ReplyPath = replyPath;
        }

        /// <summary>
        /// Starts listening on http://127.0.0.1:port/ and answering requests on a background thread.
        /// </summary>
        public void Start()
        {
            string prefix = "http://127.0.0.1:" + m_Port + "/";
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add(prefix);
            m_Listener.Start();

            m_Thread = new Thread(Run);
            m_Thread.IsBackground = true;
            m_Thread.Name = "VersionService";
            m_Thread.Start();

            Program.WriteLine("version service on " + prefix.TrimEnd('/'));
        }

        /// <summary>
        /// Stops listening and waits for the request thread to end.
        /// </summary>
        public void Stop()
        {
            m_Listener.Close();
            m_Thread.Join();
        }

        private void Run()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (HttpListenerException)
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

                try
                {
                    Handle(context);
                }
                catch (Exception exception)
                {
                    Program.WriteLine("error: " + exception.Message);
                    context.Response.Abort();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            Program.WriteLine(request.HttpMethod + " " + path + " " + FormatFields(body));

            HttpListenerResponse response = context.Response;
            byte[] reply;
            if (path == VersionInfoPath)
            {
                reply = File.ReadAllBytes(m_ReplyPath);
                response.StatusCode = 200;
                response.ContentType = "application/json";
            }
            else
            {
                reply = new byte[0];
                response.StatusCode = path == ClientLogPath ? 200 : 404;
            }

            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
            response.Close();

            Program.WriteLine(response.StatusCode + " " + reply.Length + " bytes");
        }

        /// <summary>
        /// Turns a URL-encoded form body into "name=value" pairs, decoded and separated by spaces.
        /// </summary>
        private static string FormatFields(string body)
        {
            List<string> fields = new List<string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                fields.Add(WebUtility.UrlDecode(name) + "=" + WebUtility.UrlDecode(value));
            }

            return fields.Count == 0 ? "(no form fields)" : string.Join(" ", fields);
        }
    }
}
