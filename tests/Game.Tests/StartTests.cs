using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        private const string LoginControls = "until: \"Другие способы входа\" at SceneControllersInitializer/LoginComponent";

        // Свежая папка запуска: загрузка данных и вход на экране; второй запуск с той же папкой: версия совпала, загрузки нет.
        [Fact]
        public void SecondStartWithTheSameRunFolderDownloadsNothing()
        {
            using (var game = new GameRun())
            {
                var first = game.Play("until \"Другие способы входа\" 30");
                var second = game.Play("until \"Другие способы входа\" 30");

                Assert.Contains("need download files:True", first);
                Assert.Contains(LoginControls, first);
                Assert.Contains("need download files:False", second);
                Assert.Contains(LoginControls, second);
            }
        }

        // Bootstrap → Launch (обновление, соединение) → вход с идентификатором устройства → список → город.
        [Fact]
        public void SignInWithDeviceIdAndEnterTheTown()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown);

                Assert.Contains("until: \"Aldric\"", output);
                Assert.Contains("until: \"Старейшина\" at Canvas/BottomPanel", output);
                Assert.Contains(game.Server.Received(), r => r.Id == BaseRequest.LOGIN_REQUEST);
            }
        }
    }
}
