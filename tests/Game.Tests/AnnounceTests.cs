/*
 * Each test signs in to the town with GameRun.SignInToTown, appends its own scripted steps, and
 * Play runs them all and returns the printed scene text. The test then checks that text for the
 * expected widgets and labels. It also reads game.Server.Received() to see which requests the
 * client sent and with what bodies.
 */
using System.Linq;
using Transport.Messages.Common.Single;
using Transport.Messages.Requests.Combat.Announces;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// xUnit runs classes that share a collection name one after another, so these runs never
    /// overlap with ChatTests, which names the same collection.
    /// </summary>
    [Collection("Game")]
    public class AnnounceTests
    {
        private const string List = "Canvas/MainContainer/ScrollContainerMask/ScrollContainer";
        private const string Panel = List + "/CreateAnnouncePanel";

        // Арена: заявка с выбранными параметрами (43) появляется в списке (17), вход (15) ведёт в зал ожидания
        // с отсчётом и подписью персонажа (5); кнопка возврата (9) ведёт обратно в зал заявок.
        [Fact]
        public void ChaoticAnnounceCreatedAndJoinedIntoTheWaitRoom()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[7]/button", "wait 3",
                    "click Canvas/CreateButton",
                    "toggle " + Panel + "/RoundTime/60", "toggle " + Panel + "/WaitTime/5", "toggle " + Panel + "/MaxPlayers/6",
                    "toggle " + Panel + "/Elite",
                    "click " + Panel + "/OkButton", "wait 1",
                    "show " + List + "/WidgetPrefab(Clone)",
                    "click " + List + "/WidgetPrefab(Clone)/EnterButton", "wait 3",
                    "show Canvas/Panel", "show WorldCanvas0",
                    "click Canvas/ReturnButton/button", "wait 3",
                    "show " + List,
                }).ToArray());

                Assert.Contains("WidgetPrefab(Clone)/HeaderText [CanvasRenderer, Text] text=\"Aldric\"", output);
                Assert.Contains("WidgetPrefab(Clone)/PlayersText [CanvasRenderer, Text] text=\"6\"", output);
                // The wait time picked is 5 minutes (Time 300 below). The prefix 04:5 accepts any
                // reading from 04:59 down to 04:50, so a few seconds of elapsed waits don't break
                // the check.
                Assert.Contains("Canvas/Panel/TimerText [CanvasRenderer, Text] text=\"04:5", output);
                Assert.Contains("LoginText [CanvasRenderer, Text] text=\"Aldric\"", output);
                // The substring starts at the last show of List, which is the listing after the
                // return button, so this proves the announce is still listed there. If List was
                // never shown, LastIndexOf gives -1 and Substring throws instead of failing the
                // assertion.
                Assert.Contains("WidgetPrefab(Clone)/HeaderText [CanvasRenderer, Text] text=\"Aldric\"", output.Substring(output.LastIndexOf(List + " [")));
                var received = game.Server.Received();
                var create = (ChaoticAnnounceRequestMessage)received.First(r => r.Id == BaseRequest.CHAOTIC_ANNOUNCE_REQUEST).Body;
                // The expected values follow the toggles: RoundTime/60 gives Timeout 60,
                // WaitTime/5 gives Time 300 (5 × 60 seconds), MaxPlayers/6 gives FighterCount 6,
                // and Elite gives true.
                Assert.Equal(new object[] { 60, 300, 6, true }, new object[] { create.Timeout, create.Time, create.FighterCount, create.Elite });
                Assert.Contains(received, r => r.Id == BaseRequest.FIGHT_JOIN_REQUEST);
                Assert.Contains(received, r => r.Id == BaseRequest.INVENTORY_WEAR_REQUEST && ((OptionalIntMessage)r.Body).Value == 1001);
                Assert.Contains(received, r => r.Id == BaseRequest.CHANGE_MAP_REQUEST);
            }
        }

        // Подземелье: заявка (391), вход в зал ожидания, лидер видит кнопку «В бой» и начинает бой (72).
        [Fact]
        public void QuestFightStartedByItsLeader()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[9]/button", "wait 3",
                    "click Canvas/CreateButton", "wait 1",
                    "click " + List + "/WidgetPrefab(Clone)/EnterButton",
                    "until \"В бой\" 5",
                    "click Canvas/StartCombatButton", "wait 3",
                    "show SceneControllersInitializer",
                }).ToArray());

                // The until step echoes the awaited text and the path where it was found, which
                // ties the label to StartCombatButton.
                Assert.Contains("until: \"В бой\" at Canvas/StartCombatButton/Text", output);
                // After the start click, the listing of SceneControllersInitializer must name the
                // combat location initializer as its first component.
                Assert.Contains("SceneControllersInitializer [CombatLocationControllerInitializer", output);
                var ids = game.Server.Received().Select(r => r.Id).ToList();
                Assert.Contains(BaseRequest.QUEST_COMBAT_ANNOUNCE_REQUEST, ids);
                Assert.Contains(BaseRequest.START_TEAMCOMBAT_REQUEST, ids);
            }
        }
    }
}
