/*
 * Opens the character menu after signing in to the town and drives its tabs: things, recipes,
 * stats, class skills, spell book and professions, plus refused actions. Open prefixes each script
 * with the sign-in commands and the menu click, Tab builds a tab click, and Actions lists the
 * button ids of received context-action requests. Each test checks the log text, the received
 * request ids and the server's record of character 1001. Some tests change that record before
 * Play, so the client starts from edited server data.
 */
using System.Linq;
using Transport.Messages.Requests.Things.Actions;
using Xunit;

namespace Game.Tests
{
    // Меню персонажа из кнопки инвентаря левого нижнего меню: вкладки (после открытия выбран инвентарь, остальные
    // кнопки вкладок по порядку: [1] профессии, [2] книга заклинаний, [3] умения, [4] характеристики).
    [Collection("Game")]
    public class UserMenuTests
    {
        /// <summary>
        /// Scripts index this panel as Window[1] for the tab bar and the character slots and
        /// Window[2] for the things side. Content, Skills and Professions use it without an index.
        /// </summary>
        private const string Window = "UserMenuWindowCanvasGroup/UserMenuWindowCanvas/UserMenuPanelContentWindowPrefab(Clone)/PanelParent/StandardContentWindowPanelPrefab(Clone)";
        private const string Content = Window + "/PanelContentParent/";
        /// <summary>
        /// Bound to Window[2]; scripts add [n] to pick one item renderer in the grid.
        /// </summary>
        private const string Things = Window + "[2]/PanelContentParent/InventoryPanelContentPrefab(Clone)/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)";
        private const string Skills = Content + "UserMenuSkillPanelContent(Clone)";
        private const string Professions = Content + "UserMenuProfessionsPanelContentPrefab(Clone)";
        private const string Hint = "ModalWindowCanvasGroup/ModalWindowCanvas/ThingHintPrefab(Clone)/";
        private const string Box = "MessageBoxCanvasGroup/MessageBoxCanvas/";

        private static string[] Open(params string[] commands)
        {
            // The wait 2 lets the menu open before the test's first command.
            return GameRun.SignInToTown.Concat(new[] { "click SceneControllersInitializer/LeftBottomMenuScript/InventoryMenuButton", "wait 2" })
                .Concat(commands).ToArray();
        }

        private static string Tab(int n)
        {
            // Builds a click on the n-th tab button of Window[1]; for example, Tab(4) opens the
            // stats tab.
            return "click " + Window + "[1]/TabPanel/TabButton(Clone)[" + n + "]";
        }

        private static int[] Actions(GameRun game)
        {
            // ButtonIds of the received requests with id 379, in order; any other body type under
            // that id throws on the cast.
            return game.Server.Received().Where(r => r.Id == 379).Select(r => ((ThingContextActionRequestMessage)r.Body).ButtonId).ToArray();
        }

        // Вкладка вещей, подсказка длинного меча, «Надеть»; затем слот оружия, подсказка надетой вещи, «Снять».
        [Fact]
        public void InventoryDressesAndTakesOffAThing()
        {
            using (var game = new GameRun())
            {
                // A fixed wait 1.5 is used where no new text marks the end of a step, as after
                // switching the tab and after dressing.
                var output = game.Play(Open(
                    "click " + Window + "[2]/TabPanel/TabButton(Clone)[1]", "wait 1.5",
                    "click " + Things + "[1]/Button", "until \"Длинный меч\"",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "wait 1.5",
                    "click " + Window + "[1]/PanelContentParent/UserMenuCharacterSlotsPanelContentPrefab(Clone)/WeaponGroup/Child2/Button",
                    "until Снять", "show " + Hint + "ThingNameText",
                    "click " + Hint + "ActionButtonsParent/DefaultButtonPrefab(Clone)", "wait 1.5"));

                Assert.Contains("text=\"Длинный меч\"", output);
                Assert.Contains("until: \"Снять\"", output);
                // 1 dresses and 4 takes off, in that order, and request 353 must also have been
                // received.
                Assert.Equal(new[] { 1, 4 }, Actions(game));
                Assert.Contains(game.Server.Received(), r => r.Id == 353);
                // Every inventory entry for thing 101 or 102 must end with Slot 0; the check also
                // passes if neither thing is present.
                Assert.All(game.Server.Game.World.Characters.First(c => c.Id == 1001).Inventory.Where(i => i.Thing == 101 || i.Thing == 102),
                    i => Assert.Equal(0, i.Slot));
            }
        }

        // Пустая сумка (сервер шлёт пустой список вкладок): снять меч, уйти на профессии и вернуться (там первая кнопка —
        // инвентарь): вкладки приходят заново, сетка просит содержимое (340) и показывает меч.
        [Fact]
        public void AfterAnEmptyBagTheThingsTabShowsATakenOffThing()
        {
            using (var game = new GameRun())
            {
                // Every inventory entry with slot 0 is removed before Play, so the things side
                // starts empty and only things in other slots remain.
                game.Server.Game.World.Characters.First(c => c.Id == 1001).Inventory.RemoveAll(i => i.Slot == 0);
                // The thing is taken off first, then Tab(1) is clicked twice; the 340 assertion
                // below checks that the grid asked for its contents again after that round trip.
                var output = game.Play(Open(
                    "click " + Window + "[1]/PanelContentParent/UserMenuCharacterSlotsPanelContentPrefab(Clone)/WeaponGroup/Child2/Button",
                    "until Снять", "click " + Hint + "ActionButtonsParent/DefaultButtonPrefab(Clone)", "wait 1.5",
                    Tab(1), "wait 1.5", Tab(1), "wait 1.5", "click " + Things + "[1]/Button", "until \"Короткий меч\" 3"));

                Assert.Contains("until: \"Короткий меч\" at " + Hint, output);
                Assert.Contains(game.Server.Received(), r => r.Id == 340);
            }
        }

        // Вкладка рецептов, подсказка рецепта (388) с компонентами, «Создать» дважды (количество, затем 379): итог ремесла (442).
        [Fact]
        public void ARecipeCraftsAndShowsTheResult()
        {
            using (var game = new GameRun())
            {
                const string craft = "click ModalWindowCanvasGroup/ModalWindowCanvas/PrescriptionHintPrefab(Clone)/ActionButtonsParent/GreenButtonPrefab(Clone)";
                var output = game.Play(Open(
                    "click " + Window + "[2]/TabPanel/TabButton(Clone)[2]", "wait 1.5",
                    "click " + Things + "/Button", "until \"3/2\"", craft, "wait 0.5", craft, "until \"Создано: 1 из 1\""));

                // "3/2" is matched only inside the recipe hint.
                Assert.Contains("until: \"3/2\" at ModalWindowCanvasGroup/ModalWindowCanvas/PrescriptionHintPrefab(Clone)", output);
                Assert.Contains("until: \"Создано: 1 из 1\" at ModalWindowCanvasGroup/ModalWindowCanvas/CraftResultDialogPrefab(Clone)", output);
                Assert.Equal(new[] { 128 }, Actions(game));
                var c = game.Server.Game.World.Characters.First(x => x.Id == 1001);
                // After one craft, things 105 and 111 both hold quantity 1, and the balance of 495
                // is 5 below the 500 shown at sign-in.
                Assert.Equal(1, c.Inventory.First(i => i.Thing == 105).Qty);
                Assert.Equal(1, c.Inventory.First(i => i.Thing == 111).Qty);
                Assert.Equal(495, c.Cash.Talls);
            }
        }

        [Fact]
        public void StatsShowTheCharacterParameters()
        {
            using (var game = new GameRun())
            {
                // Tab(4) waits for a stat name, then show prints the ParamsParent subtree that the
                // name and value assertions search.
                var output = game.Play(Open(Tab(4), "until Телосложение", "show " + Content + "UserMenuStatsPanelContentPrefab(Clone)/ParamsParent"));

                Assert.Contains("text=\"Сила\"", output);
                Assert.Contains("ParamValue [CanvasRenderer, Text] text=\"12\"", output);
                Assert.Contains(game.Server.Received(), r => r.Id == 336);
            }
        }

        // Классовое дерево: изучить первое умение за свободное очко, подсказка умения, сброс после подтверждения цены.
        [Fact]
        public void SkillsUpgradeShowAHintAndResetAfterThePriceConfirm()
        {
            using (var game = new GameRun())
            {
                // Clicking the detail panel's Caption opens the hint captured by show
                // HintCanvasGroup. The reset must be confirmed in the price box before the free
                // points go back to 1.
                var output = game.Play(Open(Tab(3), "wait 2", "toggle " + Skills + "/LeftTreeToggle", "until Изучить",
                    "click " + Skills + "/Root/ClassSkillDetailPanelPrefab(Clone)/UpgradeButton", "until \"Свободные очки: 0\"",
                    "click " + Skills + "/Root/ClassSkillDetailPanelPrefab(Clone)/Caption", "wait 1", "show HintCanvasGroup",
                    "click " + Skills + "/ResetButton", "until \"Сбросить классовые умения?\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Свободные очки: 1\""));

                Assert.Contains("until: \"Свободные очки: 0\"", output);
                Assert.Contains("SkillHintPrefab(Clone)/LabelText [CanvasRenderer, Text] text=\"Меткий выстрел", output);
                Assert.Contains("until: \"Свободные очки: 1\"", output);
                var ids = game.Server.Received().Select(r => r.Id).ToList();
                // The ordering is checked on first occurrences; the id list serves as the failure
                // message.
                Assert.True(ids.IndexOf(13) < ids.IndexOf(381) && ids.IndexOf(326) < ids.IndexOf(213), string.Join(",", ids));
                Assert.Contains((short)384, ids);
                // 450 is 50 below the 500 shown at sign-in.
                Assert.Equal(450, game.Server.Game.World.Characters.First(c => c.Id == 1001).Cash.Talls);
            }
        }

        [Fact]
        public void SpellBookShowsASpellHint()
        {
            using (var game = new GameRun())
            {
                // "95%" is awaited in the quick button hint, and both requests 393 and 383 must
                // have arrived.
                var output = game.Play(Open(Tab(2), "until \"Луч света\"",
                    "click " + Content + "UserMenuSpellBookPanelContentPrefab(Clone)/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/Button",
                    "until 95%"));

                Assert.Contains("until: \"95%\" at ModalWindowCanvasGroup/ModalWindowCanvas/ContextQuickButtonHintPrefab(Clone)", output);
                Assert.Contains(game.Server.Received(), r => r.Id == 393);
                Assert.Contains(game.Server.Received(), r => r.Id == 383);
            }
        }

        // Изучить мастера выживания (цена), затем отказаться от охотника (цена и ещё одно подтверждение).
        [Fact]
        public void ProfessionsLearnAndDismissAfterTheirConfirms()
        {
            using (var game = new GameRun())
            {
                // After LootSelectorToggle, widget [3] of the profession list is selected.
                // Dismissing it needs the price box and then a second ConfirmMessageBox, each
                // awaited by its text.
                var output = game.Play(Open(Tab(1), "until \"Мастер выживания\"",
                    "click " + Professions + "/ActionButtonsRoot/DefaultButtonPrefab(Clone)", "until \"Изучить профессию\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Профессия изучена\"",
                    "toggle " + Professions + "/LootSelectorToggle", "wait 1",
                    "toggle " + Professions + "/ProfessionListWidgetManager/WidgetPrefab(Clone)[3]", "wait 1",
                    "click " + Professions + "/ActionButtonsRoot/RedDefaultButtonPrefab(Clone)", "until \"Отказаться от профессии «Охотник»?\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Вы уверены?\"",
                    "click " + Box + "ConfirmMessageBox(Clone)/MbOkButton", "until \"Вы отказались от профессии\""));

                Assert.Contains("until: \"Профессия изучена\" at AirMessageCanvas", output);
                Assert.Contains("until: \"Вы отказались от профессии\" at AirMessageCanvas", output);
                var professions = game.Server.Game.World.Characters.First(c => c.Id == 1001).Professions;
                // On the server, entry 6 becomes 1 after learning and entry 3 becomes 0 after
                // dismissing.
                Assert.Equal(1, professions[6]);
                Assert.Equal(0, professions[3]);
            }
        }

        // Сервер отказывает в действии с вещью (уровень мал): игра показывает его сообщение.
        [Fact]
        public void ARefusedThingActionShowsTheServerMessage()
        {
            using (var game = new GameRun())
            {
                // With level 1 on the server, the dress action is refused; the message comes back
                // as AirMessageCanvas text, and thing 101 keeps slot 12.
                game.Server.Game.World.Characters.First(c => c.Id == 1001).Level = 1;
                var output = game.Play(Open(
                    "click " + Window + "[2]/TabPanel/TabButton(Clone)[1]", "wait 1.5",
                    "click " + Things + "[1]/Button", "until \"Длинный меч\"",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "until \"Your level is too low\""));

                Assert.Contains("until: \"Your level is too low\" at AirMessageCanvas", output);
                Assert.Equal(12, game.Server.Game.World.Characters.First(c => c.Id == 1001).Inventory.First(i => i.Thing == 101).Slot);
            }
        }

        // Не хватает таллов на сброс умений (429): вопрос о пополнении, затем окно оплаты.
        [Fact]
        public void NotEnoughCashOpensThePaymentPrompt()
        {
            using (var game = new GameRun())
            {
                // Ten talls is too few for the reset price, so the server refuses. OK on the
                // follow-up box opens PaymentDialog, and the balance stays at 10.
                game.Server.Game.World.Characters.First(c => c.Id == 1001).Cash.Talls = 10;
                var output = game.Play(Open(Tab(3), "wait 2",
                    "click " + Skills + "/ResetButton", "until \"Сбросить классовые умения?\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Не хватает таллов\"",
                    "click " + Box + "ConfirmMessageBox(Clone)/MbOkButton", "wait 1", "show ModalWindowCanvasGroup"));

                Assert.Contains("until: \"Не хватает таллов", output);
                Assert.Contains("ModalWindowCanvasGroup/ModalWindowCanvas/PaymentDialog(Clone) [PaymentsDialog]", output);
                Assert.Equal(10, game.Server.Game.World.Characters.First(c => c.Id == 1001).Cash.Talls);
            }
        }
    }
}
