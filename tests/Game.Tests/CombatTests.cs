using System.Globalization;
using System.Linq;
using Transport.Messages.Requests.Combat.Actions;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class CombatTests
    {
        private const string Grid = "arena(Clone)/HexGrid";
        private const string Panel = "Canvas/CombatCommandPanel";
        private const string Scouting = "ModalWindowCanvasGroup/ModalWindowCanvas/ScoutingDialog(Clone)";
        private const string Result = "ModalWindowCanvasGroup/ModalWindowCanvas/CombatResultsPrefab(Clone)";

        // Из города на карту и в бой на вершине 2 (392).
        private static readonly string[] ToTheFight = GameRun.SignInToTown.Concat(new[]
        {
            "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[8]/button", "wait 4",
            "click 2", "until Нападение 8",
            "click " + Scouting + "/AttackButton", "wait 4",
        }).ToArray();

        // Касание клетки боя (координаты сервера) в её точке на сетке.
        private static string Tap(int x, int y)
        {
            var p = HexUtils.offsetToPixelInLocalSpace(OffsetCoord.createByServerCoords(x, y));
            return string.Format(CultureInfo.InvariantCulture, "click {0} {1} {2} {3}", Grid, p.x, p.y, p.z);
        }

        // Раунд боя: заклинание через диалог подтверждения, удар; второй удар без очков действия заперт.
        private static readonly string[] FightRound =
        {
            "click " + Panel + "/SpellsButton/Button", "wait 0.5",
            "click " + Panel + "/SpellsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
            "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
            "click " + Panel + "/AttackButton/Button", "wait 0.5",
            "click " + Panel + "/AttackButton/Button", "wait 0.5",
            "click Canvas/EndPhaseButton/EndButton", "until \"Закончить ход\" 15",
            "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
        };

        // Шаг по сетке (25), конец фазы (27); в бою уворот (308) и склянка из быстрого слота (335)
        // через диалог с ценой (373), заклинание и удар (28), конец анимации (30); волк побеждён,
        // итоги боя (351), закрытие ведёт обратно на карту.
        [Fact]
        public void FightWonByMoveAttackAndSpell()
        {
            using (var game = new GameRun())
            {
                var commands = ToTheFight.Concat(new[]
                {
                    Tap(5, 4), "wait 1",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                    "click " + Panel + "/DodgesButton/Button", "wait 0.5",
                    "click " + Panel + "/DodgesButton/SubButtonRoot/SubMenuButtonPrefab(Clone)[2]/ActionButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton/Button", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/SpellsButton/Button", "wait 0.5",
                    "click " + Panel + "/SpellsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "show Canvas/ConfirmActionDialog",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/AttackButton/Button", "wait 0.5",
                    "show " + Panel + "/AttackButton",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить ход\" 15",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                }).Concat(FightRound).Concat(FightRound).Concat(FightRound).Concat(new[]
                {
                    "until Победа 5", "show " + Result,
                    "click " + Result + "/DownCloseDialogButton", "wait 4",
                    "show SceneControllersInitializer",
                });
                var output = game.Play(commands.ToArray());

                Assert.Contains("ActionNameText [CanvasRenderer, Text] text=\"ЛУЧ СВЕТА\"", output);
                Assert.Contains(Panel + "/AttackButton/Button [Button] interactable=False", output);
                Assert.Contains("CombatResultsPrefab(Clone)/Experience/ValueText [CanvasRenderer, Text] text=\"+120\"", output);
                Assert.Contains("SceneControllersInitializer/CenterButton", output.Substring(output.IndexOf("until: \"Победа\"")));
                var received = game.Server.Received();
                var move = received.Select(r => r.Body).OfType<CombatMoveRequestMessage>().Single();
                Assert.Equal(new[] { 5, 4 }, new[] { move.X, move.Y });
                var kicks = received.Select(r => r.Body).OfType<CombatRequestMessage>().SelectMany(m => m.Kicks).ToList();
                Assert.Contains(kicks, k => k.ActionType == 1 && k.SpellId == 202);
                Assert.Contains(kicks, k => k.ActionType == 3 && k.Target == GameServer.Combat.BOT_ID);
                // Второй удар в раунде заперт на экране: по два действия (заклинание и удар) на раунд.
                Assert.True(kicks.Count == 2 * received.Count(r => r.Id == BaseRequest.END_COMBAT_ANIMATION_REQUEST));
                var ids = received.Select(r => r.Id).ToList();
                Assert.Contains(BaseRequest.USE_DODGE_REQUEST, ids);
                Assert.Contains(BaseRequest.USE_QUICK_SLOT_REQUEST, ids);
                Assert.Contains(BaseRequest.GET_ACTION_EFFECT_DESCRIPTION_REQUEST, ids);
            }
        }
    }
}
