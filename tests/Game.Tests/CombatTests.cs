/*
 * Plays whole fights through GameRun: each test signs in, drives the UI with a scripted list of
 * click, wait, until, show and type steps, then checks the text the run printed and the requests
 * the in-process server received. Shared step lists reach the fight on map vertex 2 and play a
 * spell-and-attack round. Tap turns a server cell into a click on the hex grid. Setup values on
 * the server's world, such as levels, bot life and callbacks on a request id, are set before Play
 * so they apply from the first request.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Transport.Messages.Common.Single;
using Transport.Messages.Requests.Combat.Actions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Tests in the Game collection run one at a time, since they share the client's fixed port and
    /// engine state.
    /// </summary>
    [Collection("Game")]
    public class CombatTests
    {
        /// <summary>
        /// These are scene hierarchy paths; Box ends in a slash so that dialog names can be
        /// appended to it.
        /// </summary>
        private const string Grid = "arena(Clone)/HexGrid";
        private const string Panel = "Canvas/CombatCommandPanel";
        private const string Scouting = "ModalWindowCanvasGroup/ModalWindowCanvas/ScoutingDialog(Clone)";
        private const string Result = "ModalWindowCanvasGroup/ModalWindowCanvas/CombatResultsPrefab(Clone)";
        private const string Box = "MessageBoxCanvasGroup/MessageBoxCanvas/";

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
            // Server coordinates are converted to an offset cell, then to a point in the grid's
            // local space.
            var p = HexUtils.offsetToPixelInLocalSpace(OffsetCoord.createByServerCoords(x, y));
            // The invariant culture keeps decimal points as dots, so the click step parses the
            // same under any locale.
            return string.Format(CultureInfo.InvariantCulture, "click {0} {1} {2} {3}", Grid, p.x, p.y, p.z);
        }

        // Раунд боя: заклинание через диалог подтверждения, удар; второй удар без очков действия заперт.
        private static readonly string[] FightRound =
        {
            "click " + Panel + "/SpellsButton", "wait 0.5",
            "click " + Panel + "/SpellsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
            "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
            "click " + Panel + "/AttackButton", "wait 0.5",
            "click " + Panel + "/AttackButton", "wait 0.5",
            "click Canvas/EndPhaseButton/EndButton", "until \"Закончить ход\" 15",
            "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
        };

        // Шаг по сетке (25), конец фазы (27); в бою уворот (308) и склянка из быстрого слота (335)
        // через диалог с ценой (373), заклинание и удар (28), конец анимации (30); скелет побеждён,
        // итоги боя (351) с починкой изношенного меча по цене (440, 441), закрытие ведёт обратно на карту.
        [Fact]
        public void FightWonByMoveAttackAndSpell()
        {
            // Disposing the run ends the game and its server even when an assert fails.
            using (var game = new GameRun())
            {
                // The test moves to (5,4), ends the move phase, then in the first round dodges
                // with the second dodge button, drinks from the quick slot, casts and attacks. It
                // then plays three more FightRounds and finishes with the win, the repair and the
                // return to the map.
                var commands = ToTheFight.Concat(new[]
                {
                    Tap(5, 4), "wait 1",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                    "click " + Panel + "/DodgesButton", "wait 0.5",
                    "click " + Panel + "/DodgesButton/SubButtonRoot/SubMenuButtonPrefab(Clone)[2]/ActionButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "show Canvas/ConfirmActionDialog",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/SpellsButton", "wait 0.5",
                    "click " + Panel + "/SpellsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "show Canvas/ConfirmActionDialog",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/AttackButton", "wait 0.5",
                    "show " + Panel + "/AttackButton",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить ход\" 15",
                    "show LifeManaPanel",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                }).Concat(FightRound).Concat(FightRound).Concat(FightRound).Concat(new[]
                {
                    "until Победа 5",
                    "click " + Result + "/CloseWithRepairButton", "until \"Починить износ?\" 5",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Вещи починены\" 5",
                    "show " + Result,
                    "click " + Result + "/DownCloseDialogButton", "wait 4",
                    "show SceneControllersInitializer", "show CharacterContainer",
                });
                var output = game.Play(commands.ToArray());

                Assert.Contains("ActionNameText [CanvasRenderer, Text] text=\"ЛУЧ СВЕТА\"", output);
                Assert.Contains("ActionNameText [CanvasRenderer, Text] text=\"ЗЕЛЬЕ ЖИЗНИ\"", output);
                // A spell that hits shows no cast error over the skeleton.
                Assert.DoesNotContain("combat.cast.error", output);
                // The character class stops the match at the component list's closing bracket, so
                // "interactable=False" must belong to this very button.
                Assert.Matches(Regex.Escape(Panel + "/AttackButton [") + @"[^\]]*\] interactable=False", output);
                Assert.Contains("CombatResultsPrefab(Clone)/Experience/ValueText [CanvasRenderer, Text] text=\"+120\"", output);
                // The search starts after the victory marker, so these objects must appear once
                // the fight is over. If the marker were absent, IndexOf would return -1 and
                // Substring would throw.
                Assert.Contains("SceneControllersInitializer/CenterButton", output.Substring(output.IndexOf("until: \"Победа\"")));
                Assert.Contains("horse_brown(Clone)/saddle/container_Aldric/human_man_characterbase(Clone)", output.Substring(output.IndexOf("until: \"Победа\"")));
                var received = game.Server.Received();
                // Single fails if the client sent more or fewer than one move; its cell must be
                // the tapped (5,4).
                var move = received.Select(r => r.Body).OfType<CombatMoveRequestMessage>().Single();
                Assert.Equal(new[] { 5, 4 }, new[] { move.X, move.Y });
                // Kicks are flattened over all combat requests; there must be one with action type
                // 1 and spell 202, and one with type 3 aimed at the bot.
                var kicks = received.Select(r => r.Body).OfType<CombatRequestMessage>().SelectMany(m => m.Kicks).ToList();
                Assert.Contains(kicks, k => k.ActionType == 1 && k.SpellId == 202);
                Assert.Contains(kicks, k => k.ActionType == 3 && k.Target == GameServer.Combat.BOT_ID);
                // Второй удар в раунде заперт на экране: по два действия (заклинание и удар) на раунд.
                Assert.True(kicks.Count == 2 * received.Count(r => r.Id == BaseRequest.END_COMBAT_ANIMATION_REQUEST));
                var ids = received.Select(r => r.Id).ToList();
                Assert.Contains(BaseRequest.USE_DODGE_REQUEST, ids);
                Assert.Contains(BaseRequest.USE_QUICK_SLOT_REQUEST, ids);
                Assert.Contains(BaseRequest.GET_ACTION_EFFECT_DESCRIPTION_REQUEST, ids);
                // The cast assumes that every request 441 carries a TwoIntMessageList, and its
                // single item must have Value1 equal to 1.
                Assert.Contains(received, r => r.Id == 441 && ((Transport.Messages.Common.List.TwoIntMessageList)r.Body).Item.Single().Value1 == 1);
                Assert.Contains("until: \"Вещи починены\"", output);
            }
        }

        // Хаотичный бой на арене (заявка 43, вход 15) против игрока Trader: после победы 8-й уровень в PvP
        // при закрытии итогов спрашивает оценку; «Позже» запомнено в PlayerPrefs, затем обратно в зал арены.
        [Fact]
        public void PvpWinAtLevel8AsksToRate()
        {
            const string hall = "Canvas/MainContainer/ScrollContainerMask/ScrollContainer";
            const string rate = "ModalWindowCanvasGroup/ModalWindowCanvas/RateDialogPrefab(Clone)";
            using (var game = new GameRun())
            {
                // Character 1001 is set to level 8, which the test's name links to the rating
                // prompt; a bot with 1 life falls to one attack.
                game.Server.Game.World.Characters.First(c => c.Id == 1001).Level = 8;
                game.Server.Game.World.Bot.Life = 1;
                game.Server.Game.ChaoticWait = 2;
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[7]/button", "wait 3",
                    "click Canvas/CreateButton", "click " + hall + "/CreateAnnouncePanel/OkButton", "wait 1",
                    "click " + hall + "/WidgetPrefab(Clone)/EnterButton", "wait 6",
                    Tap(5, 4), "wait 1",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                    "click " + Panel + "/AttackButton", "wait 0.5",
                    "click Canvas/EndPhaseButton/EndButton", "until Победа 15", "wait 2",
                    "click " + Result + "/DownCloseDialogButton", "wait 1",
                    "show " + rate + "/CaptionText",
                    "click " + rate + "/LaterButton", "wait 4",
                    "show SceneControllersInitializer",
                }).ToArray());

                Assert.Contains(rate + "/CaptionText [CanvasRenderer, Text] text=\"Оцените игру\"", output);
                // After the win, the scene initializer must be the chaotic fight one, meaning the
                // client returned to the arena hall.
                Assert.Contains("SceneControllersInitializer [ChaoticEnterfightControllerInitializer", output.Substring(output.IndexOf("until: \"Победа\"")));
                // The Later choice is checked in the PlayerPrefs file written to this run's own
                // folder.
                Assert.Contains("\"rateLater\":\"i:1\"", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.json")));
            }
        }

        // Приглашение в бой в городе (325) принято (313), но уже закрыто. В бою 12-го уровня: призыв наёмника
        // из быстрого слота (164, 166) и его отмена (168); преследование скелета (96); владение мечом без заряда
        // предлагает купить заряд (309), затем идёт в ход (138); состояния героя (407, 372) и их подсказка (108).
        // После удара заклинание отказано на экране: на него не хватает очков действия, запроса нет.
        // Командный чат (тип 9): пузырь над своей подписью скрывается через 5 с, и второй, из пула, тоже.
        [Fact]
        public void FightActionsSummonStatesAndARefusedSpell()
        {
            using (var game = new GameRun())
            {
                // The character is set to level 12 before Play, so the summon and the other tested
                // actions run at that level.
                game.Server.Game.World.Characters.First(c => c.Id == 1001).Level = 12;
                const string summon = "ModalWindowCanvasGroup/ModalWindowCanvas/SummonPlayerDialog(Clone)";
                const string chat = "ModalWindowCanvasGroup/ModalWindowCanvas/ChatWindowPrefab(Clone)/";
                // ToTheFight already begins with the sign-in steps, so they are skipped here,
                // after the invitation steps have been inserted.
                var commands = GameRun.SignInToTown.Concat(new[]
                {
                    "until \"Призыв в бой\" 10", "click " + Box + "ConfirmMessageBox(Clone)/MbOkButton", "until \"The invitation is over\" 5",
                }).Concat(ToTheFight.Skip(GameRun.SignInToTown.Length)).Concat(new[]
                {
                    Tap(5, 4), "wait 1",
                    "click " + Panel + "/UsedThingsButton", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "click " + summon + "/WidgetManager/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/SelectionButton",
                    "click " + summon + "/Button", "wait 0.5",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "until \"Призыв отправлен\" 5",
                    "click " + Panel + "/UsedThingsButton", "wait 0.5",
                    "click " + Panel + "/UsedThingsButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 0.5",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "until \"Призыв отменён\" 5",
                    "click Canvas/EndPhaseButton/EndButton", "until \"Закончить раунд\" 5",
                    "click " + Panel + "/DodgesButton", "wait 0.5",
                    "click " + Panel + "/DodgesButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 0.5",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "click " + Panel + "/MasteriesButton", "wait 0.5",
                    "click " + Panel + "/MasteriesButton/SubButtonRoot/SubMenuButtonPrefab(Clone)/ActionButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "until \"Купить заряд?\" 5",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "wait 1",
                    "click Canvas/ConfirmActionDialog/ConfirmButton", "wait 0.5",
                    "show Canvas/MyCharacterPlaceHolder",
                    "click Canvas/MyCharacterPlaceHolder/enchantmentsPanel/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)", "wait 1",
                    "click " + Panel + "/AttackButton", "wait 0.5",
                    "show " + Panel + "/SpellsButton",
                    "click " + Panel + "/SpellsButton", "wait 0.5",
                    "show " + Panel + "/SpellsButton",
                    "show Canvas/SelectedCharacterPlaceHolder",
                    Tap(5, 4), "wait 1",
                    "show Canvas/SelectedCharacterPlaceHolder",
                    // Вкладка «Команда» при выбранной «Общий» идёт первой.
                    "click SceneControllersInitializer/LeftBottomMenuScript/ChatMenuButton", "wait 1",
                    "click " + chat + "PanelParent/StandardContentWindowPanelPrefab(Clone)/TabPanel/TabButton(Clone)[1]", "wait 0.5",
                    "type " + chat + "ChatInputField Держись", "click " + chat + "SendMessageButton", "wait 6",
                    "type " + chat + "ChatInputField Иду", "click " + chat + "SendMessageButton", "wait 1",
                    "show LifeManaPanel", "wait 5.5", "show LifeManaPanel",
                });
                // When the client sends MAP_LOADED_REQUEST, the callback pushes message 325, a
                // mercenary invitation, so it arrives just after the town loads.
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST,
                    () => game.Server.Push(325, new Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage(7, "Trader", false)),
                    commands.ToArray());

                Assert.Contains("until: \"The invitation is over\"", output);
                Assert.Contains("until: \"Призыв отменён\"", output);
                // The spell button is expected to be locked once the attack has used the round's
                // points.
                Assert.Matches(Regex.Escape(Panel + "/SpellsButton [") + @"[^\]]*\] interactable=False", output);
                // The selected panel shows the skeleton's two states (selected first), then one's own state.
                Assert.Equal(3, Regex.Matches(output, Regex.Escape("SelectedCharacterPlaceHolder/enchantmentsPanel/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/enchantmentImage [CanvasRenderer, Image]")).Count);
                var received = game.Server.Received();
                Assert.Contains(received, r => r.Id == BaseRequest.JOIN_MERCENARY_INVITATION_REQUEST);
                // The mercenary invitation request must carry the value 1900.
                Assert.Contains(received, r => r.Id == BaseRequest.MERCENARY_INVITATION_REQUEST && ((SingleIntMessage)r.Body).Value == 1900);
                Assert.Contains(received, r => r.Id == BaseRequest.HAUNTING_REQUEST && ((SingleIntMessage)r.Body).Value == GameServer.Combat.BOT_ID);
                var ids = received.Select(r => r.Id).ToList();
                // The charge purchase must exist and come before the skill use; if no skill
                // request was sent, IndexOf returns -1 and the comparison fails.
                Assert.True(ids.IndexOf(BaseRequest.BUY_EXPOWER_INCOMBAT_REQUEST) >= 0 && ids.IndexOf(BaseRequest.BUY_EXPOWER_INCOMBAT_REQUEST) < ids.IndexOf(BaseRequest.USE_SKILL_REQUEST));
                foreach (var id in new[] { BaseRequest.MERCENARY_LIST_REQUEST, BaseRequest.CANCEL_MERCENARY_INVITATION_REQUEST, BaseRequest.GET_STATE_GROUPS_ON_USER_REQUEST, BaseRequest.USER_ENCHANTMENTS_REQUEST })
                    Assert.Contains(id, ids);
                // No kick with action type 1 (the spell) was sent, so the refusal happened on
                // screen only.
                Assert.DoesNotContain(received.Select(r => r.Body).OfType<CombatRequestMessage>().SelectMany(m => m.Kicks), k => k.ActionType == 1);
                Assert.Contains("TeamChatMessagePrefab(Clone)/MessageText [CanvasRenderer, Text] text=\"Иду\"", output);
                // After the last LifeManaPanel dump, which follows the 5.5 s wait, no team chat
                // bubble may remain.
                Assert.DoesNotContain("TeamChatMessagePrefab", output.Substring(output.LastIndexOf("LifeManaPanel [")));
            }
        }
    }
}
