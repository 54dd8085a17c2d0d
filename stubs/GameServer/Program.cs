// Stand-in for the game's servers (version service), written for this project: reads the command
// line, starts the services and runs until it is killed or stopped with Ctrl+C.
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

        private const string Usage = "usage: GameServer --version <reply JSON file> [--http-port N]";

        /// <summary>
        /// Starts the services and waits until Ctrl+C; returns 2 on a bad command line.
        /// </summary>
        public static int Main(string[] args)
        {
            string versionPath = null;
            int httpPort = DefaultHttpPort;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length)
                {
                    versionPath = args[++i];
                }
                else if (args[i] == "--http-port" && i + 1 < args.Length)
                {
                    if (!int.TryParse(args[++i], NumberStyles.None, CultureInfo.InvariantCulture, out httpPort) || httpPort < 1 || httpPort > 65535)
                    {
                        Console.Error.WriteLine("bad --http-port: " + args[i]);
                        return 2;
                    }
                }
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            if (versionPath == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            if (!File.Exists(versionPath))
            {
                Console.Error.WriteLine("no such file: " + versionPath);
                return 2;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };

            VersionService versionService = new VersionService(httpPort, Path.GetFullPath(versionPath));
            versionService.Start();

            stop.WaitOne();
            versionService.Stop();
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
    }
}
