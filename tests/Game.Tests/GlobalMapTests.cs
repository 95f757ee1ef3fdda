/*
 * Signs in to town, opens the global map with the gate button, then clicks or holds map vertices.
 * The test checks both the printed scene text and the requests the stub server recorded, in the
 * order they arrived.
 */
using System.Linq;
using Transport.Messages.Common.Single;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class GlobalMapTests
    {
        /// <summary>
        /// Gate is a complete driver command, while Scouting is only a path that the steps prefix
        /// with click or show.
        /// </summary>
        private const string Gate = "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[8]/button";
        private const string Scouting = "ModalWindowCanvasGroup/ModalWindowCanvas/ScoutingDialog(Clone)";

        // Из города на карту: герой на коне, заставка загрузки закрыта; шаг к вершине 1 кончается действием (390) на ней;
        // долгое нажатие на бой показывает разведку (раса и добыча из баз) и не ведёт к вершине 4; на вершине 2 нападение (392).
        [Fact]
        public void MoveScoutAndAttack()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    Gate, "wait 4",
                    "show",
                    "click 1", "wait 2",
                    "hold 4 0.7", "until Разведка 5",
                    "show " + Scouting,
                    "click " + Scouting + "/CloseButton",
                    "click 2", "until Нападение 8",
                    "click " + Scouting + "/AttackButton", "wait 2",
                }).ToArray());

                Assert.Contains("horse_brown(Clone)/saddle/container_Aldric", output);
                Assert.DoesNotContain("ScenePreloaderPrefab(Clone)", output);
                Assert.Contains("HeaderCaptionText [CanvasRenderer, Text] text=\"Разведка\"", output);
                Assert.Contains("NameText [CanvasRenderer, Text] text=\"Скелет-воин\"", output);
                Assert.Contains("until: \"Нападение\"", output);
                var ids = game.Server.Received().Select(r => r.Id).ToList();
                var move = game.Server.Received().First(r => r.Id == BaseRequest.BEGIN_MOVE_REQUEST);
                // The first move request must target vertex 1. The cast throws if the body is not
                // a SingleIntMessage.
                Assert.Equal(1, ((SingleIntMessage)move.Body).Value);
                // The hold on vertex 4 may only open scouting, so no move request with value 4 may
                // appear.
                Assert.DoesNotContain(game.Server.Received(), r => r.Id == BaseRequest.BEGIN_MOVE_REQUEST && ((SingleIntMessage)r.Body).Value == 4);
                // Skipping up to the first move request checks that a map action arrived after the
                // move and not just anywhere.
                Assert.Contains(BaseRequest.GLOBALMAP_ACTION_REQUEST, ids.Skip(ids.IndexOf(BaseRequest.BEGIN_MOVE_REQUEST)));
                Assert.Contains(BaseRequest.GLOBAL_MAP_TRANSPORT_REQUEST, ids);
                Assert.Contains(BaseRequest.GLOBALMAP_COMBAT_REQUEST, ids);
            }
        }

        // Кнопка центра уходит после нажатия; вершина выхода спрашивает и возвращает в город.
        [Fact]
        public void ExitVertexAsksAndReturnsToTheTown()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    Gate, "wait 4",
                    "click SceneControllersInitializer/CenterButton", "wait 1.5",
                    "show SceneControllersInitializer",
                    "click 6", "until \"Покинуть карту?\" 5",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/ConfirmMessageBox(Clone)/MbOkButton",
                    "until Старейшина 10",
                }).ToArray());

                // The trailing " [" matches only the printed line of the button object itself, so
                // this shows the button was gone when it was printed.
                Assert.DoesNotContain("SceneControllersInitializer/CenterButton [", output);
                Assert.Contains("until: \"Покинуть карту?\"", output);
                Assert.Contains("until: \"Старейшина\" at Canvas/BottomPanel", output.Substring(output.IndexOf("Покинуть карту?")));
                // This reads the stub world directly: after the exit is confirmed, the character's
                // Location must be 2.
                Assert.Equal(2, game.Server.Game.World.Characters.First(c => c.Login == "Aldric").Location);
            }
        }
    }
}
