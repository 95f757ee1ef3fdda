using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TutorialTests
    {
        private const string Answer = "ModalWindowCanvasGroup/ModalWindowCanvas/QuestDialogPrefab(Clone)/FewForwardsWidgetManager/WidgetPrefab(Clone)[1]";

        // Касание клетки боя (координаты сервера) в её точке на сетке.
        private static string Tap(int x, int y)
        {
            var p = HexUtils.offsetToPixelInLocalSpace(OffsetCoord.createByServerCoords(x, y));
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
                    "click Canvas/CombatCommandPanel/AttackButton/Button", "until \"Закончите раунд\" 10",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Добейте\" 10",
                    "click Canvas/CombatCommandPanel/AttackButton/Button", "until Победа 10", "wait 4",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/CombatResultsPrefab(Clone)/DownCloseDialogButton",
                    "until \"Зайдите в таверну\" 10",
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[11]/button", "until \"Поговорите с трактирщицей\" 10",
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[1]/button", "until \"I will help\" 5",
                    "click " + Answer, "until \"Thank you\" 5",
                    "click " + Answer, "wait 1");

                foreach (var text in new[] { "В бой", "Встаньте на отмеченную клетку", "Выберите противника", "Нажмите кнопку атаки",
                             "Закончите раунд", "Добейте", "Зайдите в таверну", "Поговорите с трактирщицей" })
                    Assert.Contains("until: \"" + text + "\" at HelperCanvasGroup", output);
                Assert.Contains("Canvas/EndPhaseButton/EndButton [Button] interactable=False", output);
                var received = game.Server.Received().Select(r => r.Id).ToList();
                var fight = received.IndexOf(BaseRequest.FIRST_COMBAT_REQUEST);
                var move = received.IndexOf(BaseRequest.COMBAT_MOVE_REQUEST);
                var attack = received.IndexOf(BaseRequest.COMBAT_REQUEST);
                Assert.True(fight >= 0 && fight < move && move < attack && attack < received.IndexOf(BaseRequest.END_TURN_REQUEST), string.Join(",", received));
                var prefs = File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json"));
                Assert.Matches("\"tutorial_state_\\d+\":\"i:14\"", prefs);
            }
        }
    }
}
