/*
 * Runs one long session through the settings dialog, first from town and then from the login
 * screen, and ends by exiting the game. An account's email is cleared first so that linking an
 * email can be tested. The test then checks the printed output, the stub account, the order of
 * recorded requests and the saved preferences file.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // Настройки из города и с экрана входа: громкость, привязка почты (438 → 439), политика
    // конфиденциальности, смена персонажа (141), выход из аккаунта (375), выход из игры.
    [Collection("Game")]
    public class SettingsTests
    {
        private const string Setup = "ModalWindowCanvasGroup/ModalWindowCanvas/SettingsMenuDialog(Clone)";
        private const string Confirm = "click MessageBoxCanvasGroup/MessageBoxCanvas/ConfirmMessageBox(Clone)/MbOkButton";

        [Fact]
        public void SettingsFromTownAndLaunchScene()
        {
            const string mail = "ModalWindowCanvasGroup/ModalWindowCanvas/RegistrationAccountWithoutConfirmPasswordDialog(Clone)";
            using (var game = new GameRun())
            {
                // This takes the first account that has an email and clears it, so the settings
                // dialog offers linking. The same object is read after Play to see the new
                // address.
                var account = game.Server.Game.World.Accounts.First(a => a.Email != null);
                account.Email = null;
                // The first password, "secret", has six characters and must be rejected as too
                // short. It is then replaced by "secret123", which is accepted.
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click SceneControllersInitializer/LeftBottomMenuScript/SetupMenuButton", "wait 0.5",
                    "type " + Setup + "/MusicSlider 0.25",
                    "click " + Setup + "/PrivatePolicyButton",
                    "click " + Setup + "/EMailButton/Button", "wait 0.5",
                    "type " + mail + "/EmailInputField hero@example.com",
                    "type " + mail + "/PasswordInputField secret",
                    "click " + mail + "/MbOkButton",
                    "until \"Пароль слишком короткий\" 2",
                    "type " + mail + "/PasswordInputField secret123",
                    "click " + mail + "/MbOkButton", "wait 1",
                    "show " + Setup + "/EMailButton",
                    "click " + Setup + "/ChangeCharacterButton", "wait 0.5", Confirm,
                    "until Aldric 20",
                    "click SceneControllersInitializer/SettingsButton", "wait 0.5",
                    "click " + Setup + "/ChangeCharacterButton", "wait 0.5", Confirm,
                    "until \"Другие способы входа\" 20",
                    "click SceneControllersInitializer/SettingsButton", "wait 0.5",
                    "click " + Setup + "/ExitButton", "wait 0.5", Confirm,
                    "wait 5", "show"
                }).ToArray());

                Assert.Contains("OpenURL: https://www.gamestudio.example/about/privacypolicy", output);
                Assert.Contains("until: \"Пароль слишком короткий\"", output);
                Assert.Equal("hero@example.com", account.Email);
                Assert.Contains(Setup + "/EMailButton/ButtonText [CanvasRenderer, Text] text=\"Привязан\"", output);
                Assert.Contains("until: \"Aldric\"", output);
                Assert.Contains("until: \"Другие способы входа\"", output);
                var ids = game.Server.Received().Select(r => r.Id).ToList();
                // IndexOf returns first positions, so the first 141 must come before the first
                // 375. The count of two matches the two character changes.
                Assert.True(ids.IndexOf(141) < ids.IndexOf(375));
                Assert.Equal(2, ids.Count(id => id == 141));
                // выход из игры: цикл кончился, последние команды уже не выполнялись
                Assert.DoesNotContain("SceneControllersInitializer [", output.Substring(output.LastIndexOf("Другие способы входа")));
                // The 0.25 music level must appear in the saved PlayerPrefs.json, so the slider
                // value was written to disk before the game exited.
                Assert.Contains("0.25", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json")));
            }
        }
    }
}
