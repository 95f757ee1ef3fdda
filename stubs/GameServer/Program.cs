// Stand-in for the game server and the update server: console start.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        /// <summary>
        /// Arguments: [--port N] (game server, default 2000) [--http N] [--data DIR] (update server, default
        /// the repository's data/ when --http is given) [--world FILE] [--address A] (a loopback address, default 127.0.0.1). Runs until Ctrl+C or SIGTERM.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = Server.GAME_PORT, http = -1;
            string data = null, world = null, address = "127.0.0.1";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--world": world = args[i + 1]; break;
                    case "--address": address = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port N] [--http N] [--data DIR] [--world FILE] [--address A]");
                        return 2;
                }
            }
            if (http >= 0 && data == null)
                data = FindData();
            var server = Server.Start(port, http >= 0 ? data : null, Math.Max(http, 0), world, address);
            Console.WriteLine("game server stand-in on " + address + ":" + port +
                              (server.UpdatePort > 0 ? ", update server stand-in on http://127.0.0.1:" + server.UpdatePort + " serving " + data : ""));
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
            done.WaitOne();
            server.Stop();
            return 0;
        }

        private static string FindData()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "Game.csproj")))
                    return Path.Combine(dir.FullName, "data");
            return "data";
        }
    }
}
