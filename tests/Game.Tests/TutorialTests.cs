/*
 * Plays the tutorial stages as a player. Results are checked through the helper texts the script
 * waited for, the order of received request ids, and the tutorial values the client writes to
 * PlayerPrefs.json in the run folder. Later stages are reached without replaying the earlier ones:
 * Prefs writes that file before the first Play to seed a saved state for character 1001, and the
 * server world can also be edited before play. Tap turns server cell coordinates into a click on
 * the combat hex grid.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TutorialTests
    {
        /// <summary>
        /// Answer widget [1] of the quest dialog; the quest script clicks it twice, once per dialog
        /// step.
        /// </summary>
        private const string Answer = "ModalWindowCanvasGroup/ModalWindowCanvas/QuestDialogPrefab(Clone)/FewForwardsWidgetManager/WidgetPrefab(Clone)[1]";

        // Касание клетки боя (координаты сервера) в её точке на сетке.
        private static string Tap(int x, int y)
        {
            // Converts the server coordinates to an offset cell, then to a point in the grid's
            // local space, so the click hits that cell's position on HexGrid.
            var p = HexUtils.offsetToPixelInLocalSpace(OffsetCoord.createByServerCoords(x, y));
            // InvariantCulture keeps the decimal separator a dot in the command text whatever the
            // machine's culture; all three components, including z, are passed.
            return string.Format(CultureInfo.InvariantCulture, "click arena(Clone)/HexGrid {0} {1} {2}", p.x, p.y, p.z);
        }

        // Новый персонаж проходит обучение как игрок: 0 — кнопка «В бой» (FirstCombatRequest); в бою 1 — шаг
        // на отмеченную клетку (конец фазы заперт, 27 не уходит), 2 — выбор волка и удар, 3 — конец раунда,
        // 4 — добивающий удар; 5 — новый уровень после победы; в городе 6 — переход в таверну; 61 — задание
        // трактирщицы, награда (431) переводит обучение в состояние 14, сохранённое для персонажа.
        [Fact]
        public void NewCharacterGoesThroughTheFirstFightToTheTavernQuest()
        {
            using (var game = new GameRun())
            {
                // EndPhaseButton is clicked while ending the phase is still locked, and show then
                // records that it is not interactable. Tap(4, 4) answers the marked-cell prompt
                // and Tap(5, 4) the choose-an-opponent prompt.
                var output = game.Play(
                    "until \"Другие способы входа\" 30",
                    "click SceneControllersInitializer/LoginComponent/DeviceIdentificatorButton",
                    "until Aldric 20",
                    "click SceneControllersInitializer/CharacterSelectorComponent/NewCharacterButton",
                    "wait 2",
                    "click SceneControllersInitializer/ForwardButton",
                    "click SceneControllersInitializer/ForwardButton",
                    "click SceneControllersInitializer/ForwardButton",
                    "until \"В бой\" 20",
                    "click HelperCanvasGroup/HelperCanvas/HelperBigPrefab(Clone)/ButtonsPanel/DefaultButtonPrefab(Clone)",
                    "until \"Встаньте на отмеченную клетку\" 20",
                    "click Canvas/EndPhaseButton/EndButton", "wait 1", "show Canvas/EndPhaseButton",
                    Tap(4, 4), "until \"Выберите противника\" 10",
                    Tap(5, 4), "until \"Нажмите кнопку атаки\" 5",
                    "click Canvas/CombatCommandPanel/AttackButton", "until \"Закончите раунд\" 10",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Добейте\" 10",
                    "click Canvas/CombatCommandPanel/AttackButton", "until Победа 10", "wait 4",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/CombatResultsPrefab(Clone)/DownCloseDialogButton",
                    "until \"Зайдите в таверну\" 10",
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[11]/button", "until \"Поговорите с трактирщицей\" 10",
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[1]/button", "until \"I will help\" 5",
                    "click " + Answer, "until \"Thank you\" 5",
                    "click " + Answer, "wait 1");

                // Each prompt must have been matched under HelperCanvasGroup, not merely somewhere
                // in the log.
                foreach (var text in new[] { "В бой", "Встаньте на отмеченную клетку", "Выберите противника", "Нажмите кнопку атаки",
                             "Закончите раунд", "Добейте", "Зайдите в таверну", "Поговорите с трактирщицей" })
                    Assert.Contains("until: \"" + text + "\" at HelperCanvasGroup", output);
                Assert.Contains("Canvas/EndPhaseButton/EndButton [Button] interactable=False", output);
                var received = game.Server.Received().Select(r => r.Id).ToList();
                // IndexOf gives the first occurrence, or -1 if the id is absent. The chain fight
                // >= 0, fight < move < attack < end turn fails if any of them is missing, because
                // a -1 cannot exceed an earlier index of at least 0. The received ids serve as the
                // failure message.
                var fight = received.IndexOf(BaseRequest.FIRST_COMBAT_REQUEST);
                var move = received.IndexOf(BaseRequest.COMBAT_MOVE_REQUEST);
                var attack = received.IndexOf(BaseRequest.COMBAT_REQUEST);
                Assert.True(fight >= 0 && fight < move && move < attack && attack < received.IndexOf(BaseRequest.END_TURN_REQUEST), string.Join(",", received));
                var prefs = File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json"));
                // Any digits are accepted as the character id in the key; the value i:14 is the
                // state the quest reward leaves.
                Assert.Matches("\"tutorial_state_\\d+\":\"i:14\"", prefs);
            }
        }
        // Сохранённое состояние 14: бой на карте подземелья (карта 1003) со скелетом-воином; в раунде боя
        // скелет рядом — уклонения, первое из них (преследование, 96) и подтверждение завершают обучение (LAST_STATE).
        [Fact]
        public void DodgeInTheUndergroundFightEndsTheTutorial()
        {
            const string panel = "Canvas/CombatCommandPanel";
            using (var game = new GameRun())
            {
                // Seeding state 14 before Play makes the client resume at the underground stage
                // instead of the first fight.
                Prefs(game, "\"tutorial_state_1001\":\"i:14\"");
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[8]/button", "wait 4",
                    "click 2", "until Нападение 8",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/ScoutingDialog(Clone)/AttackButton", "wait 4",
                    Tap(5, 4), "wait 1",
                    "click Canvas/EndPhaseButton/EndButton", "until \"откройте уклонения\" 10",
                    "click " + panel + "/DodgesButton", "until \"Выберите уклонение\" 5",
                    "click " + panel + "/DodgesButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 1",
                }).ToArray());

                Assert.Contains("until: \"Выберите уклонение\" at HelperCanvasGroup", output);
                // HAUNTING_REQUEST shows that the first dodge was sent. The prefs then hold 32767,
                // the finished value the next test seeds.
                Assert.Contains(BaseRequest.HAUNTING_REQUEST, game.Server.Received().Select(r => r.Id));
                Assert.Contains("\"tutorial_state_1001\":\"i:32767\"", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json")));
            }
        }

        // Первое обучение пройдено: классовое начинается, состояние 1 ждёт выбора на новом уровне (335);
        // состояние 2 ведёт в меню персонажа, на вкладку умений и к ветке класса, закрытие меню его завершает.
        [Fact]
        public void ClassSkillTutorialFollowsTheNextLevelUp()
        {
            const string levelup = "ModalWindowCanvasGroup/ModalWindowCanvas/LevelupDialog(Clone)";
            const string window = "UserMenuWindowCanvasGroup/UserMenuWindowCanvas/UserMenuPanelContentWindowPrefab(Clone)/PanelParent/StandardContentWindowPanelPrefab(Clone)";
            using (var game = new GameRun())
            {
                // Seeding 32767 marks the first tutorial as done. PendingLevels = 1 on the server
                // brings up the level-up dialog after sign-in, from which the class tutorial
                // proceeds.
                Prefs(game, "\"tutorial_state_1001\":\"i:32767\"");
                game.Server.Game.World.Characters.First(c => c.Login == "Aldric").PendingLevels = 1;
                // The optional skill is picked before Confirm. Both canvas groups are shown at the
                // branch step, so the log holds their state at that point.
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "until \"Новый уровень\" 5",
                    "click " + levelup + "/OptionalSkillsWidgetManager/ContainerPrefab(Clone)[1]/WidgetPrefab(Clone)[1]/Button",
                    "click " + levelup + "/ConfirmButton", "until \"Откройте меню персонажа\" 5",
                    "click SceneControllersInitializer/LeftBottomMenuScript/InventoryMenuButton", "until \"Откройте вкладку умений\" 5",
                    "click " + window + "[1]/TabPanel/TabButton(Clone)[3]", "until \"Выберите ветку\" 5", "show UserMenuWindowCanvasGroup", "show HelperCanvasGroup",
                    "toggle " + window + "/PanelContentParent/UserMenuSkillPanelContent(Clone)/LeftTreeToggle", "until \"Изучите умение\" 5",
                    "click UserMenuWindowCanvasGroup/UserMenuWindowCanvas/UserMenuPanelContentWindowPrefab(Clone)/CloseButton", "wait 1",
                }).ToArray());

                foreach (var text in new[] { "Откройте меню персонажа", "Откройте вкладку умений", "Выберите ветку", "Изучите умение" })
                    Assert.Contains("until: \"" + text + "\" at HelperCanvasGroup", output);
                // Closing the menu writes the finished value under a separate class-skill key for
                // character 1001.
                Assert.Contains("\"use_class_skills_tutorial_state_1001\":\"i:32767\"", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json")));
            }
        }

        /// <summary>
        /// Creates the run folder if needed and overwrites PlayerPrefs.json with one JSON object
        /// wrapped around values, so any earlier prefs are lost. The values must already be
        /// key/value pairs joined by commas; for example, "\"tutorial_state_1001\":\"i:14\"" gives
        /// {"tutorial_state_1001":"i:14"}.
        /// </summary>
        private static void Prefs(GameRun game, string values)
        {
            Directory.CreateDirectory(game.RunFolder);
            File.WriteAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json"), "{" + values + "}");
        }
    }
}
