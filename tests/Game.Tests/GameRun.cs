using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    // Порт 2000 задан в клиенте, поэтому игровые тесты идут по одному.
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }

    // Заглушка сервера в этом процессе; игра запускается хостом в своём процессе (у клиента статическое
    // состояние) со свежей папкой запуска и получает команды драйвера на стандартный вход.
    public sealed class GameRun : IDisposable
    {
        public readonly GameServer.Server Server;
        private readonly string _runFolder = Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));

        public string RunFolder { get { return _runFolder; } }

        // GAME_ADDRESS (127.0.0.x) даёт нескольким прогонам на одной машине свой адрес для порта 2000.
        private static readonly string Address = Environment.GetEnvironmentVariable("GAME_ADDRESS") ?? "127.0.0.1";

        // Адреса, которые получает игра; тест ставит пустой адрес, чтобы сервера не было.
        public string GameAddress = Address, UpdateAddress;

        // A debug build (the host's --debug).
        public bool DebugBuild;

        public GameRun()
        {
            Server = GameServer.Server.Start(2000, Path.Combine(ProjectRoot, "data"), 0, null, Address);
        }

        public static string ProjectRoot
        {
            get
            {
                var dir = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Game.csproj")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        // Выполняет команды драйвера (затем quit) и возвращает всё, что игра напечатала.
        public string Play(params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            foreach (var arg in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), "--run", _runFolder, "--server", GameAddress,
                         "--update", UpdateAddress ?? "127.0.0.1:" + Server.UpdatePort })
                start.ArgumentList.Add(arg);
            if (DebugBuild)
                start.ArgumentList.Add("--debug");
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                foreach (var command in commands)
                    process.StandardInput.WriteLine(command);
                process.StandardInput.WriteLine("quit");
                process.StandardInput.Close();
                if (!process.WaitForExit(600000))
                    process.Kill(true);
                return output.Result + error.Result;
            }
        }

        // Как Play, но когда сервер получит запрос requestId, выполняет act (сервер шлёт что-то сам или рвёт связь).
        public string Play(short requestId, Action act, params string[] commands)
        {
            var run = Task.Run(() => Play(commands));
            var deadline = DateTime.Now.AddSeconds(120);
            while (!run.IsCompleted && DateTime.Now < deadline && !Server.Received().Any(r => r.Id == requestId))
                Thread.Sleep(50);
            act();
            return run.Result;
        }

        // Вход с идентификатором устройства и персонажем из списка, до города.
        public static readonly string[] SignInToTown =
        {
            "until \"Другие способы входа\" 30",
            "click SceneControllersInitializer/LoginComponent/DeviceIdentificatorButton",
            "until Aldric 20",
            "click SceneControllersInitializer/CharacterSelectorComponent/LoginButton",
            "until Старейшина 20",
        };

        public void Dispose()
        {
            Server.Stop();
            if (Directory.Exists(_runFolder))
                Directory.Delete(_runFolder, true);
        }
    }
}
