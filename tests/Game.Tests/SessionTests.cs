/*
 * Checks what the stub server sends by itself during play, as well as keep-alive handling. Push
 * tests use the Play overload that waits for MAP_LOADED_REQUEST before pushing, so the messages
 * arrive once the town map has loaded. Other tests change stub settings before Play. They also
 * inspect files the game wrote in its run folder and the form data the update server captured.
 */
using System.IO;
using System.Linq;
using Transport.Messages.Common;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.System;
using Xunit;

namespace Game.Tests
{
    // Что сервер присылает сам во время игры: сообщения администрации, окна сообщений, конец ключа;
    // проверка связи (378).
    [Collection("Game")]
    public class SessionTests
    {
        [Fact]
        public void AdminMessageAndServerMessageBoxShowAsMessageBoxes()
        {
            using (var game = new GameRun())
            {
                // The pushes run once the server has received MAP_LOADED_REQUEST, or after 120
                // seconds, or when the game process has already ended. Meanwhile the driver keeps
                // waiting on its own until clauses.
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST, () =>
                    {
                        // A chat message pushed as 4 is expected to appear as a box titled
                        // "Сообщение администрации" with the chat text in it.
                        game.Server.Push(4, new ChatResponseMessage("Сервер перезапустится в полночь", 0, null, 1, "12:00"));
                        game.Server.Push(411, new ShowMessageBoxMessage(0, "Турнир", "Турнир начнётся через час"));
                    },
                    GameRun.SignInToTown.Concat(new[] { "until \"Турнир начнётся через час\" 10", "show" }).ToArray());

                Assert.Contains("until: \"Турнир начнётся через час\"", output);
                Assert.Contains("text=\"Турнир\"", output);
                Assert.Contains("text=\"Сообщение администрации\"", output);
                Assert.Contains("text=\"Сервер перезапустится в полночь\"", output);
            }
        }

        // 326: ключ игры удалён, игра возвращается на экран входа.
        [Fact]
        public void GameKeyExpiryDeletesTheKeyAndReturnsToLaunch()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST, () => game.Server.Push(326, new EmptyMessage()),
                    GameRun.SignInToTown.Concat(new[] { "wait 1", "until \"Другие способы входа\" 30" }).ToArray());

                Assert.Contains("until: \"Другие способы входа\" at SceneControllersInitializer/LoginComponent", output);
                // The preferences file the game saved in the run folder must no longer contain
                // gkey after the expiry message was handled.
                Assert.DoesNotContain("gkey", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json")));
            }
        }

        // Сервер молчит на 378: после трёх пропущенных ответов игра рвёт связь и показывает экран ошибки.
        [Fact]
        public void ThreeMissedKeepAlivesDisconnectToTheFatalErrorScreen()
        {
            using (var game = new GameRun())
            {
                game.Server.Game.AnswerKeepAlive = false;
                var output = game.Play("until \"Другие способы входа\" 30", "until \"Соединение потеряно\" 60", "show FatalErrorScene");

                Assert.Contains("until: \"Соединение потеряно\" at FatalErrorScene/ErrorCaption", output);
                Assert.Contains("text=\"Keep alive messages failed\"", output);
                // Exactly three keep-alive requests are recorded, so the game disconnects after
                // the third unanswered one and sends no fourth.
                Assert.Equal(3, game.Server.Received().Count(r => r.Id == BaseRequest.KEEP_ALIVE_REQUEST));
            }
        }

        // Вход: напоминания уходят в заглушку уведомлений; журнал клиента пишется в logs/ и
        // упаковывается для формы обратной связи.
        [Fact]
        public void LoginSchedulesRemindersAndFeedbackCarriesThePackedLog()
        {
            using (var game = new GameRun())
            {
                const string Form = "ModalWindowCanvasGroup/ModalWindowCanvas/FeedbackFormDialogPrefab(Clone)/";
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click SceneControllersInitializer/LeftBottomMenuScript/SetupMenuButton", "wait 0.5",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/SettingsMenuDialog(Clone)/SupportButton", "wait 0.5",
                    "type " + Form + "MessageInputField Не открывается чат", "click " + Form + "MbOkButton", "until \"номер обращения 1\" 5"
                }).ToArray());

                Assert.Contains("Unity3DLocalNotification.shedule(100, , Ежедневный бонус, Ваш бонус ждёт вас!, 129600000)", output);
                // Splitting on the call prefix gives one more piece than there are matches, so
                // Length - 1 counts exactly four scheduled reminders.
                Assert.Equal(4, output.Split("Unity3DLocalNotification.shedule(").Length - 1);
                Assert.Contains("until: \"номер обращения 1\"", output);
                var log = File.ReadAllText(Path.Combine(game.RunFolder, "logs", "log.txt"));
                Assert.Contains("Player 1001 (login: 'Aldric') successfully logged", log);
                // Latin1 maps each byte to one char, so the gzip magic bytes 1f 8b in the posted
                // form survive as the two chars checked below.
                var form = System.Text.Encoding.Latin1.GetString(game.Server.UpdateServer.Feedback.Single());
                // The uploaded file must be log.txt.gz next to the plain log in the run folder's
                // logs directory.
                Assert.Contains("name=logfile; filename=\"" + Path.Combine(game.RunFolder, "logs", "log.txt.gz"), form);
                Assert.Contains("\x1f\x8b", form);
            }
        }
    }
}
