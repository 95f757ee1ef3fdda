using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class TutorialTests
    {
        // Новый персонаж: состояние 0 ждёт кнопку «В бой» (FirstCombatRequest), затем в бою состояние 1
        // ждёт шаг на клетку; кнопка конца фазы в нём заперта и запроса 27 не шлёт.
        [Fact]
        public void NewCharacterGoesFromTheFightButtonToTheMoveLessonWithTheEndPhaseLocked()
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
                    "click Canvas/EndPhaseButton/EndButton",
                    "wait 1",
                    "show Canvas/EndPhaseButton");

                Assert.Contains("until: \"В бой\" at HelperCanvasGroup", output);
                Assert.Contains("until: \"Встаньте на отмеченную клетку\" at HelperCanvasGroup", output);
                Assert.Contains("Canvas/EndPhaseButton/EndButton [Button] interactable=False", output);
                var received = game.Server.Received().Select(r => r.Id).ToList();
                Assert.Contains(BaseRequest.FIRST_COMBAT_REQUEST, received);
                Assert.DoesNotContain(BaseRequest.END_TURN_REQUEST, received);
            }
        }
    }
}
