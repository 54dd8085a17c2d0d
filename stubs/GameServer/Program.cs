// Stand-in for the game's servers (version service and game server), written for this project:
// reads the command line, starts the services and runs until it is killed or stopped with Ctrl+C.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Entry point: parses the arguments and starts the services.
    /// </summary>
    public static class Program
    {
        private const int DefaultHttpPort = 8080;
        private const int DefaultTcpPort = 9000;

        private const string Usage = "usage: GameServer [--version <reply JSON file>] [--http-port N] [--replies <replies JSON file>] [--tcp-port N]"
            + " (at least one of --version and --replies)";

        /// <summary>
        /// Starts the services and waits until Ctrl+C; returns 2 on a bad command line.
        /// </summary>
        public static int Main(string[] args)
        {
            string versionPath = null;
            string repliesPath = null;
            int httpPort = DefaultHttpPort;
            int tcpPort = DefaultTcpPort;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length)
                {
                    versionPath = args[++i];
                }
                else if (args[i] == "--replies" && i + 1 < args.Length)
                {
                    repliesPath = args[++i];
                }
                else if (args[i] == "--http-port" && i + 1 < args.Length)
                {
                    if (!TryParsePort(args[++i], out httpPort))
                    {
                        Console.Error.WriteLine("bad --http-port: " + args[i]);
                        return 2;
                    }
                }
                else if (args[i] == "--tcp-port" && i + 1 < args.Length)
                {
                    if (!TryParsePort(args[++i], out tcpPort))
                    {
                        Console.Error.WriteLine("bad --tcp-port: " + args[i]);
                        return 2;
                    }
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            if (versionPath == null && repliesPath == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            foreach (string path in new[] { versionPath, repliesPath })
            {
                if (path != null && !File.Exists(path))
                {
                    Console.Error.WriteLine("no such file: " + path);
                    return 2;
                }
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };

            VersionService versionService = null;
            if (versionPath != null)
            {
                versionService = new VersionService(httpPort, Path.GetFullPath(versionPath));
                versionService.Start();
            }

            GameService gameService = null;
            if (repliesPath != null)
            {
                gameService = new GameService(tcpPort, Path.GetFullPath(repliesPath));
                gameService.Start();
            }

            stop.WaitOne();
            if (gameService != null)
            {
                gameService.Stop();
            }

            if (versionService != null)
            {
                versionService.Stop();
            }

            return 0;
        }

        /// <summary>
        /// Writes one line to standard output and flushes it at once.
        /// </summary>
        internal static void WriteLine(string line)
        {
            lock (Console.Out)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
        }

        private static bool TryParsePort(string text, out int port)
        {
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port >= 1 && port <= 65535;
        }
    }
}
