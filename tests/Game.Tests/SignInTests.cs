/*
 * Drives the client through email sign-in with one GameRun. Each script of UI commands goes to
 * Play, which returns a text log; the log is checked for the dialog and screen texts the script
 * reached, and the fake server's Received list is checked for the requests sent. The same GameRun
 * is played twice, so the second Play starts from what the first one left in the run folder. That
 * is why the second script never opens the email dialog.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class SignInTests
    {
        /// <summary>
        /// Every command aimed at the email and password dialog is built from this prefix, so a
        /// change to the dialog's scene path is made here once.
        /// </summary>
        private const string Dialog = "ModalWindowCanvasGroup/ModalWindowCanvas/RequestEmailAndPasswordDialog(Clone)";

        // Вход по почте: пустой адрес и неверный пароль отклонены, затем вход, список и город;
        // при следующем запуске сохранённый ключ сразу даёт список.
        [Fact]
        public void EmailSignInThenTheSavedKeyOnTheNextStart()
        {
            using (var game = new GameRun())
            {
                // Order matters here. OK is pressed once before any typing so the empty-address
                // validation text can be shown. The wrong password is rejected before the right
                // one is typed into the same open dialog. The character selector's login button is
                // pressed only after the character name has appeared.
                var output = game.Play(
                    "until \"Другие способы входа\" 30",
                    "click SceneControllersInitializer/LoginComponent/EmailAccountButton",
                    "click " + Dialog + "/MbOkButton",
                    "show " + Dialog + "/EmailValidationText",
                    "type " + Dialog + "/EmailInputField player@example.com",
                    "type " + Dialog + "/PasswordInputField wrong",
                    "click " + Dialog + "/MbOkButton",
                    "until \"Wrong e-mail or password\" 10",
                    "show SceneControllersInitializer/LoginComponent/EnterCaptionText",
                    "type " + Dialog + "/PasswordInputField secret",
                    "click " + Dialog + "/MbOkButton",
                    "until Aldric 20",
                    "show SceneControllersInitializer/CharacterSelectorComponent/ClassAndLevelText",
                    "click SceneControllersInitializer/CharacterSelectorComponent/LoginButton",
                    "until Старейшина 20",
                    "show Canvas/TopPanel/LoginText",
                    "show Canvas/UserCurrencyPanel");

                // Each expected line pairs a scene path and its component list with the text found
                // there by a show or until command; the \n in the class line is a line break
                // inside the label.
                Assert.Contains("EmailValidationText [CanvasRenderer, Text] text=\"Введите адрес почты\"", output);
                // The rejection text is found under MessageBoxCanvasGroup, so the wrong password
                // is reported in a message box, not inside the dialog.
                Assert.Contains("until: \"Wrong e-mail or password\" at MessageBoxCanvasGroup", output);
                Assert.Contains("LoginComponent/EnterCaptionText [CanvasRenderer, Text] text=\"Другие способы входа\"", output);
                Assert.Contains("ClassAndLevelText [CanvasRenderer, Text] text=\"Следопыт\\n7 уровня\"", output);
                Assert.Contains("Canvas/TopPanel/LoginText [CanvasRenderer, Text] text=\"Aldric\"", output);
                Assert.Contains("ValueText [CanvasRenderer, Text] text=\"500\"", output);
                var received = game.Server.Received();
                // Exactly two authorization requests arrive, for the wrong and the right password,
                // although OK was pressed three times, so the empty address never reached the
                // server.
                Assert.Equal(2, received.Count(r => r.Id == BaseRequest.AUTHORIZATION_BY_INTERNAL_ACCOUNT_REQUEST));
                Assert.Contains(received, r => r.Id == BaseRequest.MAP_LOADED_REQUEST);

                // The second Play on the same GameRun has no dialog commands at all and waits for
                // the character name straight away.
                output = game.Play(
                    "until Aldric 30",
                    "click SceneControllersInitializer/CharacterSelectorComponent/LoginButton",
                    "until Старейшина 20");

                Assert.Contains("until: \"Старейшина\"", output);
                received = game.Server.Received();
                // Received accumulates over both Play calls. There is one character list request
                // per start, giving 2, while authorization stays at the 2 from the first start and
                // no social authorization is sent, so the second start got in without a new
                // authorization request of either kind.
                Assert.Equal(2, received.Count(r => r.Id == BaseRequest.GET_ACCOUNT_CHARACTERS_REQUEST));
                Assert.Equal(2, received.Count(r => r.Id == BaseRequest.AUTHORIZATION_BY_INTERNAL_ACCOUNT_REQUEST));
                Assert.DoesNotContain(received, r => r.Id == BaseRequest.CLIENT_SOCIAL_AUTHORIZATION_REQUEST);
            }
        }
    }
}
