/*
 * Covers town play after sign-in: NPC talk and quests, paid travel to an NPC, the quest award,
 * level-up, global enchantment hints, the daily bonus and daily tasks. Each script starts with the
 * shared sign-in steps. Most tests adjust the stub character before Play. They then check the
 * printed scene text and the ids, order and bodies of requests the stub server recorded.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // NPC в городе, лица NPC, повышение уровня, глобальные зачарования, ежедневный бонус.
    [Collection("Game")]
    public class QuestTests
    {
        private const string Dialog = "ModalWindowCanvasGroup/ModalWindowCanvas/QuestDialogPrefab(Clone)";
        /// <summary>
        /// This is the first answer widget of the quest dialog. The talk test clicks it after each
        /// until to move on to the next expected line.
        /// </summary>
        private const string Answer = Dialog + "/FewForwardsWidgetManager/WidgetPrefab(Clone)[1]";

        /// <summary>
        /// Concat builds a new array, so the shared static SignInToTown array is left unchanged for
        /// other tests.
        /// </summary>
        private static string[] Commands(params string[] commands)
        {
            return GameRun.SignInToTown.Concat(commands).ToArray();
        }

        // Разговор (244 → 245), квест в полосе лиц (364), подробности лица (344 → 365),
        // переход в лавку и платный перенос к NPC (цена, затем 9 за деньги).
        [Fact]
        public void TalkTakeQuestSeeFaceDetailsAndTravelToTheNpc()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(Commands(
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[1]/button",
                    "until \"Can I help\" 5",
                    "click " + Answer,
                    "until \"Kill three\" 5",
                    "click " + Answer,
                    "until \"come back\" 5",
                    "click " + Answer,
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[2]/button",
                    "wait 3",
                    "click Canvas/NpcFaces/ContentMask/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)[1]",
                    "until 0/3 5",
                    "click " + Dialog + "/TravelButton",
                    "until Стоимость 5",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/PriceConfirmMessageBox(Clone)/MbOkButton",
                    "until Greetings 10",
                    "show Canvas/UserCurrencyPanel"));

                // The 0/3 counter is matched on the dialog's quest counter, which shows that the
                // quest taken in the talk is tracked with zero of three done.
                Assert.Contains("until: \"0/3\" at " + Dialog + "/QuestCounterWidgetManager", output);
                Assert.Contains("until: \"Greetings\"", output);
                // 490 is the currency value expected on the panel after the paid travel.
                Assert.Contains("text=\"490\"", output);
                // Last takes the final request 9 if several were sent. Its body must read as a
                // TwoIntMessage holding 2 and 1.
                var travel = game.Server.Received().Last(r => r.Id == 9).Body as Transport.Messages.Common.List.TwoIntMessage;
                Assert.Equal(2, travel.Value1);
                Assert.Equal(1, travel.Value2);
            }
        }

        // Квест выполнен: ответ «The wolves are dead.» даёт награду (431) и окно награды.
        [Fact]
        public void FinishedQuestShowsTheAwardDialog()
        {
            using (var game = new GameRun())
            {
                // Setting quest 1 to 3 before Play matches the 3 in the 0/3 counter, so the NPC
                // offers the finished-quest answer, which is the second widget.
                game.Server.Game.World.Characters.First(c => c.Login == "Aldric").Quests[1] = 3;
                var output = game.Play(Commands(
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[1]/button",
                    "until \"wolves are dead\" 5",
                    "click " + Dialog + "/FewForwardsWidgetManager/WidgetPrefab(Clone)[2]",
                    "wait 2",
                    "show"));

                // The award dialog must be among the printed objects, with 600 among its texts.
                Assert.Contains("QuestAwardDialog(Clone)", output);
                Assert.Contains("text=\"600\"", output);
            }
        }

        // Повышение уровня ждёт (306 при входе): диалог (323 → 333); без выбора умения подтверждение
        // не уходит; закрытие оставляет кнопку, она открывает диалог снова; выбранное умение уходит
        // в 325, ответ 335 закрывает диалог.
        [Fact]
        public void LevelupDialogWantsAChoiceAndReopensFromItsButton()
        {
            const string levelup = "ModalWindowCanvasGroup/ModalWindowCanvas/LevelupDialog(Clone)";
            using (var game = new GameRun())
            {
                // One pending level leaves a level-up waiting as the character signs in, so the
                // dialog opens without any click.
                game.Server.Game.World.Characters.First(c => c.Login == "Aldric").PendingLevels = 1;
                var output = game.Play(Commands(
                    "until \"Новый уровень\" 5",
                    "click " + levelup + "/ConfirmButton",
                    "until \"Сначала выберите\" 5",
                    "click " + levelup + "/CloseButton",
                    "wait 1",
                    "click Canvas/LevelupButton(Clone)",
                    "until \"Новый уровень\" 5",
                    "click " + levelup + "/OptionalSkillsWidgetManager/ContainerPrefab(Clone)[1]/WidgetPrefab(Clone)[1]/Button",
                    "click " + levelup + "/ConfirmButton",
                    "wait 1",
                    "show ModalWindowCanvasGroup"));

                Assert.Contains("until: \"Сначала выберите\"", output);
                // Exactly two 323 requests are expected: one from the first opening and one from
                // reopening via the level-up button.
                Assert.Equal(2, game.Server.Received().Count(r => r.Id == 323));
                // Single demands exactly one 325, so the first confirm without a chosen skill sent
                // nothing. The first optional skill is expected to send 11.
                var choice = game.Server.Received().Single(r => r.Id == 325).Body as Transport.Messages.Common.Single.SingleIntMessage;
                Assert.Equal(11, choice.Value);
                // show prints "no active object" when the path is not active, which here proves
                // the modal group closed after the confirmation.
                Assert.Contains("show: no active object ModalWindowCanvasGroup", output);
            }
        }

        // Панель глобальных зачарований (376) и подсказка по нажатию (349 → 377).
        [Fact]
        public void GlobalEnchantmentHint()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(Commands(
                    "wait 1",
                    "click Canvas/LeftEnchantmentsPanel/EnchantmentsGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)[1]",
                    "until Благословение 5",
                    "show HintCanvasGroup"));

                // The hint for the first enchantment must show the +10% bonus and the remaining
                // time "1ч 1мин".
                Assert.Contains("text=\"+10%\"", output);
                Assert.Contains("text=\"1ч 1мин\"", output);
            }
        }

        // Ежедневный бонус после входа (373, 443): кнопка сундука с таймером пяти минут, до конца таймера
        // нажатие ничего не открывает; затем окно сундуков (442 → 444): сундуки вертятся и встают, щелчок
        // открывает сундук дня, «Забрать» закрывает окно и берёт его (347 → 374).
        [Fact]
        public void DailyBonusChestOpensAfterItsTimer()
        {
            const string window = "daily_bonus_scene(Clone)";
            using (var game = new GameRun())
            {
                var output = game.Play(Commands(
                    "until \"4 : 5\" 5",
                    "click OpenDailyChestButton(Clone)/Child0",
                    "wait 1",
                    "show " + window,
                    "wait 300",
                    "click OpenDailyChestButton(Clone)/Child0",
                    "until \"Нажмите, чтобы открыть\" 10", "wait 3",
                    "click " + window,
                    "until Забрать 10",
                    "click " + window + "/DailyBonusUICanvas/GetThingsButtonContainer/DefaultButtonPrefab(Clone)",
                    "until Получено 5", "show AirMessageCanvas"));

                Assert.Contains("until: \"4 : 5", output);
                // The show right after the early click found no daily bonus window, so clicking
                // before the timer ended opened nothing.
                Assert.Contains("show: no active object " + window, output);
                var received = game.Server.Received().Select(r => r.Id).ToList();
                // IndexOf gives -1 for an id that is absent. Requiring 442 above index 0 and
                // before 347 means the window request came after some earlier request and before
                // the take request. The id list is printed if this fails.
                Assert.True(received.IndexOf(442) > 0 && received.IndexOf(442) < received.IndexOf(347), string.Join(",", received));
                Assert.Contains("text=\"Получено: Зелье жизни × 1\"", output);
            }
        }

        // Ежедневные задания с кнопки меню (444 → 445); отказ от задания (443) ставит на его место
        // новое; видео за награду (445 → 448) — роликов нет: ожидание, затем сообщение; щелчок закрывает окно.
        [Fact]
        public void DailyTasksRefuseOneAndFindNoVideo()
        {
            const string window = "daily_tasks_scene(Clone)";
            using (var game = new GameRun())
            {
                // The until for "нет видео" allows 35 seconds because the game waits for a video
                // before it shows the message.
                var output = game.Play(Commands(
                    "click SceneControllersInitializer/LeftBottomMenuScript/DailyQuestsButton",
                    "until Охотник 10",
                    "click " + window + "/Scrolls/Scroll1/RefuseTaskButton",
                    "until Разминка 5",
                    "show " + window + "/Scrolls/Scroll1",
                    "click " + window + "/UnityAdsButton",
                    "until \"нет видео\" 35",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/MessageBox(Clone)/MbOkButton",
                    "click " + window,
                    "wait 1",
                    "show " + window));

                Assert.Contains("until: \"Разминка\" at " + window + "/Scrolls/Scroll1/ScrollHeaderText", output);
                // After the replacement, no line in the later output may print Scroll1's refuse
                // button.
                Assert.DoesNotContain(window + "/Scrolls/Scroll1/RefuseTaskButton", output.Substring(output.IndexOf("until: \"Разминка")));
                // Exactly one refusal is sent, and its value 1 matches Scroll1, the scroll whose
                // button was clicked.
                Assert.Equal(1, (game.Server.Received().Single(r => r.Id == 443).Body as Transport.Messages.Common.Single.SingleIntMessage).Value);
                Assert.Contains("until: \"нет видео\"", output);
                Assert.Contains("show: no active object " + window, output);
            }
        }
    }
}
