/*
 * Each test breaks one thing and checks that the game ends on FatalErrorScene with the matching
 * caption and detail text. The broken part is the update address, the game address, the required
 * client version or the live connection. Driver commands wait for the caption and then print the
 * scene. Assertions search the combined stdout and stderr text that Play returns.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // Экран фатальной ошибки: каждая причина показывает свой заголовок и подробности.
    [Collection("Game")]
    public class FatalErrorTests
    {
        /// <summary>
        /// The until command reports the object where it matched the text, so comparing against
        /// this path proves the text was on the error caption and not somewhere else.
        /// </summary>
        private const string Caption = "FatalErrorScene/ErrorCaption";

        [Fact]
        public void NoUpdateServerShowsUpdateFilesError()
        {
            // Port 1 on loopback replaces the stub's update port, so the test expects the file
            // download to fail.
            using (var game = new GameRun { UpdateAddress = "127.0.0.1:1" })
            {
                var output = game.Play("until \"Ошибка обновления\" 90", "show FatalErrorScene");

                Assert.Contains("until: \"Ошибка обновления\" at " + Caption, output);
                Assert.Contains("text=\"Error download file", output);
            }
        }

        [Fact]
        public void NoGameServerShowsConnectError()
        {
            // This differs from the address the stub server listens on by default, so the game
            // expects to find no server there.
            using (var game = new GameRun { GameAddress = "127.0.0.254" })
            {
                var output = game.Play("until \"Нет соединения\" 60", "show FatalErrorScene");

                Assert.Contains("until: \"Нет соединения\" at " + Caption, output);
                Assert.Contains("text=\"Error connect to server", output);
            }
        }

        // Ответ 410 false: экран устаревшей версии; кнопка открывает магазин и закрывает игру.
        [Fact]
        public void OldVersionRefusedShowsStoreLinkAndQuits()
        {
            using (var game = new GameRun())
            {
                // int.MaxValue as the required version is higher than any version the client can
                // report, so the server refuses it.
                game.Server.Game.World.ClientVersion = int.MaxValue;
                var output = game.Play("until \"Устаревшая версия\" 60", "click FatalErrorScene/FixButton", "wait 1", "show FatalErrorScene");

                Assert.Contains("until: \"Устаревшая версия\" at " + Caption, output);
                Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", output);
                // Only the text after the first OpenURL line is searched, so the caption must be
                // gone from every show printed after the button was clicked.
                Assert.DoesNotContain(Caption, output.Substring(output.IndexOf("OpenURL:")));
            }
        }

        // Сервер рвёт связь в городе: экран «Соединение потеряно»; кнопка ведёт обратно на вход.
        [Fact]
        public void LostConnectionShowsDisconnectedAndFixButtonReturnsToLaunch()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST, game.Server.DropConnections,
                    GameRun.SignInToTown.Concat(new[]
                    {
                        "until \"Соединение потеряно\" 30", "click FatalErrorScene/FixButton", "until \"Другие способы входа\" 30"
                    }).ToArray());

                Assert.Contains("until: \"Соединение потеряно\" at " + Caption, output);
                Assert.Contains("until: \"Другие способы входа\" at SceneControllersInitializer/LoginComponent", output);
            }
        }
    }
}
