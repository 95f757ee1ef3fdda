/*
 * Drives account registration and first-character creation through the login and creation screens.
 * A malformed email is shown as invalid and then corrected. Gender, then race and class are chosen
 * across steps, a too-short name is rejected, and a random name is taken. The test then checks the
 * single create-character request the server got and the name shown in town.
 */
using System.Linq;
using Transport.Messages.Requests.Authentication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests in the Game collection run one at a time with the others that share the client's port
    /// and engine.
    /// </summary>
    [Collection("Game")]
    public class CreateCharacterTests
    {
        private const string Dialog = "ModalWindowCanvasGroup/ModalWindowCanvas/";
        /// <summary>
        /// The creation screen's controls sit under the scene initializer, so every path starts
        /// with this prefix.
        /// </summary>
        private const string View = "SceneControllersInitializer/";

        // Регистрация (неверный адрес отклонён) даёт аккаунт без персонажей: создание в три шага,
        // короткое имя отклонено без запроса, случайное имя, создание и вход в город.
        [Fact]
        public void RegisterThenCreateTheFirstCharacterAndEnterTheTown()
        {
            using (var game = new GameRun())
            {
                // The first ForwardButton confirms gender and the first race/class toggle, the
                // second confirms toggle 3, and the third, after "abc", is refused. Only the
                // ForwardButton after the random name creates the character.
                var output = game.Play(
                    "until \"Другие способы входа\" 30",
                    "click SceneControllersInitializer/LoginComponent/EmailAccountButton",
                    "click " + Dialog + "RequestEmailAndPasswordDialog(Clone)/RegistrationButton",
                    "type " + Dialog + "RegistrationAccountDialog(Clone)/EmailInputField new.player@bad",
                    "type " + Dialog + "RegistrationAccountDialog(Clone)/PasswordInputField password1",
                    "type " + Dialog + "RegistrationAccountDialog(Clone)/PasswordCheckInputField password1",
                    "click " + Dialog + "RegistrationAccountDialog(Clone)/MbOkButton",
                    "show " + Dialog + "RegistrationAccountDialog(Clone)/EmailValidationText",
                    "type " + Dialog + "RegistrationAccountDialog(Clone)/EmailInputField new.player@example.com",
                    "click " + Dialog + "RegistrationAccountDialog(Clone)/MbOkButton",
                    "until \"Выберите пол\" 20",
                    "toggle " + View + "GenderSelector/Toggle1",
                    "toggle " + View + "RaceClassSelectorPanel/Toggle1",
                    "click " + View + "ForwardButton",
                    "toggle " + View + "RaceClassSelectorPanel/Toggle3",
                    "click " + View + "ForwardButton",
                    "type " + View + "LoginText abc",
                    "click " + View + "ForwardButton",
                    "show AirMessageCanvas",
                    "click " + View + "RandomLoginButton",
                    "wait 1",
                    "click " + View + "ForwardButton",
                    "until Старейшина 20",
                    "show Canvas/TopPanel/LoginText");

                Assert.Contains("EmailValidationText [CanvasRenderer, Text] text=\"Неверный адрес почты\"", output);
                Assert.Contains("text=\"Имя слишком короткое\"", output);
                // Single fails if the rejected short name had also reached the server, which
                // proves the refusal happened on the client.
                var created = game.Server.Received().Where(r => r.Id == BaseRequest.CREATE_CHARACTER_REQUEST)
                    .Select(r => (CreateCharacterRequestMessage)r.Body).Single();
                // These are the values the test expects from the chosen toggles: female, elf and
                // juggernaut.
                Assert.Equal(new[] { (int)EGender.FEMALE, (int)ERaces.RACE_ELF, (int)ERPGClass.JUGGERNAUT },
                    new[] { created.Gender, created.RaceId, created.ClassId });
                // The random name must come from the server's own list of random logins.
                Assert.Contains(game.Server.Game.World.RandomLogins, l => l == created.Login);
                // The town's top panel must show exactly the login that was sent in the create
                // request.
                Assert.Contains("Canvas/TopPanel/LoginText [CanvasRenderer, Text] text=\"" + created.Login + "\"", output);
            }
        }
    }
}
