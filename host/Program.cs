using System;
using System.IO;
using UnityEngine;

namespace Host
{
    // Делает то, что в Unity делает движок: настройки, таблица сцен, сцена Boot, затем цикл кадров.
    public static class Program
    {
        public static int Main(string[] args)
        {
            Start(Settings.Parse(args));
            EngineLoop.Run(Console.In);
            // Как Application.Quit в движке: процесс кончается, даже если потоки клиента ещё живы.
            Environment.Exit(0);
            return 0;
        }

        // Готовит движок и строит сцену Boot; кадры крутит вызывающий (Main или тест).
        public static void Start(Settings settings)
        {
            EngineLoop.Reset();
            Directory.CreateDirectory(settings.RunFolder);
            EngineLoop.PersistentDataPath = Path.GetFullPath(settings.RunFolder);
            EngineLoop.DataPath = EngineLoop.PersistentDataPath;
            EngineLoop.ResourcesRoot = Path.Combine(settings.ProjectRoot, "003_GooglePlayGames", "Resources");
            EngineLoop.DebugBuild = settings.DebugBuild;
            EngineLoop.HostMap.Clear();
            foreach (var host in settings.UpdateHosts)
                EngineLoop.HostMap[host] = settings.UpdateServer;
            SystemConsts.DIRECT_CONNECTION_URL = settings.GameServer;
            SystemConsts.DIRECT_CONNECTION_OFFICE_INTEGRATION_SERVER_URL = settings.GameServer;
            SceneTable.Register();
            EngineLoop.Build(SceneTable.Boot);
        }
    }

    public sealed class Settings
    {
        public string GameServer = "127.0.0.1";
        public string UpdateServer = "127.0.0.1:8080";
        public string RunFolder = "run";
        public string ProjectRoot = FindProjectRoot();
        public bool DebugBuild;
        // Хосты обновлений, обратной связи и картинок, которые ведут на заглушку сервера обновлений.
        public string[] UpdateHosts = { "assetbundles.gamehost.example", "feedback.example", "files.gamehost.example", "files.gamecdn.example" };

        // --server ADDR --update HOST:PORT --run FOLDER [--debug]
        public static Settings Parse(string[] args)
        {
            var s = new Settings();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--server": s.GameServer = args[++i]; break;
                    case "--update": s.UpdateServer = args[++i]; break;
                    case "--run": s.RunFolder = args[++i]; break;
                    case "--root": s.ProjectRoot = args[++i]; break;
                    case "--debug": s.DebugBuild = true; break;
                    default: throw new ArgumentException("unknown argument " + args[i] + " (--server, --update, --run, --root, --debug)");
                }
            }
            return s;
        }

        private static string FindProjectRoot()
        {
            var dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir ?? Directory.GetCurrentDirectory();
        }
    }
}
