/*
 * Signs in to the town and exercises the trade buildings, each through one Play script built by
 * Go. Each test then checks three things: the texts the script waited for or showed, the ids and
 * action button ids of the requests the fake server received, and the server-side state of
 * character 1001 afterwards (cash, spells, inventory, storage, market lots). The path constants
 * are chained prefixes of the scene hierarchy. A bracketed number after buttonPrefab(Clone)
 * selects which of the repeated bottom panel buttons is clicked.
 */
using System.Linq;
using Transport.Messages.Requests.Things.Actions;
using Xunit;

namespace Game.Tests
{
    // Торговля в городе: кнопки нижней панели города ведут в лавку [2], башню магов [3], кузницу [4], рынок [5] и
    // хранилище [6]; там кнопки нижней панели открывают окна торговли. Всплывающее сообщение живёт 1.9 с и
    // следующее, пришедшее раньше, его текста не меняет, поэтому между ними ждём.
    [Collection("Game")]
    public class TradeTests
    {
        /// <summary>
        /// Used both with and without an index: Go appends [building] to reach a town building, and
        /// inside a building the bare path or [2]/[3] opens that building's trade windows.
        /// </summary>
        private const string Bottom = "Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)";
        private const string Trade = "ShopCanvasGroup/ShopCanvas/TradePanelContentWindowPrefab(Clone)";
        /// <summary>
        /// Each of these constants extends the one above it, so a change to the trade window's
        /// hierarchy is made once, in Trade.
        /// </summary>
        private const string Panel = Trade + "/PanelParent/StandardContentWindowPanelPrefab(Clone)";
        private const string Goods = Panel + "/PanelContentParent/ShopPanelContentPrefab(Clone)";
        /// <summary>
        /// Item renderer in the goods grid. Scripts click it only after waiting for a specific item
        /// text, which is the sign that the grid has been filled.
        /// </summary>
        private const string Item = Goods + "/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)";
        private const string ThingGrid = "ModalWindowCanvasGroup/ModalWindowCanvas/ThingGridDialogPanelContentWindowPrefab(Clone)";
        /// <summary>
        /// Button of an item in the modal thing grid, which the market and storage tests open to
        /// put their own things away.
        /// </summary>
        private const string Inventory = ThingGrid + "/PanelParent/StandardContentWindowPanelPrefab(Clone)/PanelContentParent/InventoryPanelContentPrefab(Clone)/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/Button";
        private const string Hint = "ModalWindowCanvasGroup/ModalWindowCanvas/ThingHintPrefab(Clone)/";
        private const string Box = "MessageBoxCanvasGroup/MessageBoxCanvas/";
        /// <summary>
        /// The currency label line as show prints it, left open after text=\" so an assertion
        /// appends the amount and the closing quote; Cash + "490\"" matches a balance of 490.
        /// </summary>
        private const string Cash = "Canvas/UserCurrencyPanel/CurrencyPrefab(Clone)/ValueText [CanvasRenderer, Text] text=\"";

        /// <summary>
        /// Builds one whole script: the shared sign-in-to-town commands, then a click on the
        /// building's town button, then a wait for its label with a limit of 20, then the
        /// building's own commands. For example, Go(2, "Торговать", ...) clicks Bottom[2]/button
        /// and waits until "Торговать" appears.
        /// </summary>
        private static string[] Go(int building, string until, params string[] commands)
        {
            return GameRun.SignInToTown.Concat(new[] { "click " + Bottom + "[" + building + "]/button", "until \"" + until + "\" 20" })
                .Concat(commands).ToArray();
        }

        private static int[] Actions(GameRun game)
        {
            // Lists, in arrival order, the ButtonId of every received request with id 379. The
            // cast expects each such request to carry a ThingContextActionRequestMessage body; any
            // other body under that id throws InvalidCastException.
            return game.Server.Received().Where(r => r.Id == 379).Select(r => ((ThingContextActionRequestMessage)r.Body).ButtonId).ToArray();
        }

        private static float Talls(GameRun game)
        {
            // Reads the balance straight from the fake server's world for character 1001, so it
            // shows what the server applied, not what the client displayed; First throws if that
            // character is missing.
            return game.Server.Game.World.Characters.First(c => c.Id == 1001).Cash.Talls;
        }

        // Вкладки лавки, зелье за 10 через «Купить» подсказки: таллов 490; сто зелий за 1000 сервер отказывает (429).
        [Fact]
        public void ShopBuysAndRefusesAPurchaseBeyondCash()
        {
            using (var game = new GameRun())
            {
                // The wait 0.5 after the purchase message lets the currency panel update before
                // show captures it. The second hint reuses the same item and only changes the
                // quantity to 100.
                var output = game.Play(Go(2, "Торговать",
                    "click " + Bottom + "/button", "until \"Для боя\"",
                    "toggle " + Goods + "/ThingContentFilter/AllLevelsToggle", "until \"Зелье жизни\"",
                    "click " + Item + "/PanelButton", "until Купить",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "until \"Покупка совершена\"", "wait 0.5",
                    "show Canvas/UserCurrencyPanel",
                    "click " + Item + "/PanelButton", "until Купить",
                    "type " + Hint + "QuantityInputField/ValueInputField 100",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "until \"Не хватает таллов\""));

                Assert.Contains(game.Server.Received(), r => r.Id == 339);
                Assert.Contains("until: \"Покупка совершена\"", output);
                // The balance is 500 as shown after sign-in, minus one potion at 10, giving 490.
                // The refused purchase of 100 × 10 = 1000 leaves it unchanged, which the last
                // assertion checks on the server side.
                Assert.Contains(Cash + "490\"", output);
                Assert.Contains("until: \"Не хватает таллов\" at " + Box + "ConfirmMessageBox(Clone)/ContentText", output);
                // Both the accepted and the refused purchase send the context action with button
                // id 8, so the refusal comes from the server and is not blocked in the client.
                Assert.Equal(new[] { 8, 8 }, Actions(game));
                Assert.Equal(490, Talls(game));
            }
        }

        // Башня магов: вкладка чёрной магии, «Изучить» в подсказке; заклинание уходит из списка.
        [Fact]
        public void MagicShopLearnsASpell()
        {
            using (var game = new GameRun())
            {
                // The spell name is awaited after the tab header, so the click on the grid item
                // lands only once the black magic list is filled.
                var output = game.Play(Go(3, "Изучить заклинания",
                    "click " + Bottom + "/button", "until \"Белая магия\"",
                    "click " + Panel + "/TabPanel/TabButton(Clone)[2]", "until \"Чёрная магия\"", "until \"Тёмная стрела\"",
                    "click " + Panel + "/PanelContentParent/MagicShopPanelContentPrefab(Clone)/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/PanelButton",
                    "until \"Цена изучения\"", "click ModalWindowCanvasGroup/ModalWindowCanvas/ContextQuickButtonHintPrefab(Clone)/ActionButtonsParent/GreenButtonPrefab(Clone)",
                    "until \"Заклинаний нет\""));

                Assert.Contains("until: \"Заклинаний нет\"", output);
                // Exactly one action with button id 1024 was sent. The server now lists spell 203
                // for the character, and the balance fell from 500 to 420, so learning cost 80.
                Assert.Equal(new[] { 1024 }, Actions(game));
                Assert.Contains(203, game.Server.Game.World.Characters.First(c => c.Id == 1001).Spells);
                Assert.Equal(420, Talls(game));
            }
        }

        // Кузница: «Починить всё» после цены (326 → 337, 341 → 361), затем перераспределение за 100 (326, 67 → 68).
        [Fact]
        public void BlacksmithRepairsAllThingsAndRepartitionsTalls()
        {
            using (var game = new GameRun())
            {
                // The wait 2 outlasts the repair popup, so the redistribution popup that follows
                // shows its own text and can be matched.
                var output = game.Play(Go(4, "Починить",
                    "click " + Bottom + "/button", "until \"Починить все вещи?\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Вещи починены\"", "wait 2",
                    "click " + Bottom + "[3]/button", "until \"Перераспределить характеристики?\"",
                    "click " + Box + "PriceConfirmMessageBoxRefreshByNetwork(Clone)/MbOkButton", "until \"Характеристики сброшены\"",
                    "wait 0.5", "show Canvas/UserCurrencyPanel"));

                Assert.Contains("until: \"Вещи починены\"", output);
                Assert.Contains("until: \"Характеристики сброшены\"", output);
                // The two paid actions take the balance from 500 to 386, 114 in all. With
                // redistribution at 100, that leaves 14 for the repair.
                Assert.Contains(Cash + "386\"", output);
                // Received ids are filtered down to 326, 341 and 67 and must form exactly the
                // sequence 326, 341, 326, 67. Any repeated or extra request with one of these ids
                // fails the test.
                Assert.Equal(new short[] { 326, 341, 326, 67 }, game.Server.Received().Select(r => r.Id).Where(id => id == 326 || id == 341 || id == 67));
                // Assert.All also passes on an empty inventory, so this proves only that no
                // remaining item has wear.
                Assert.All(game.Server.Game.World.Characters.First(c => c.Id == 1001).Inventory, i => Assert.Equal(0, i.Wear));
            }
        }

        // Рынок: купить 2 зелья из лота (222 → 223, количество, 379); выставить 2 своих по 12 (355 → 384, цена);
        // в «Моих лотах» снять лот с продажи.
        [Fact]
        public void MarketBuysSellsAndRemovesAnOwnOffer()
        {
            using (var game = new GameRun())
            {
                // The buy dialog's quantity is typed before its OK. Both close clicks and their
                // waits return to the town before Bottom[2] opens the selling side. Bottom[3] then
                // switches to the view where the potion just listed is removed.
                var output = game.Play(Go(5, "Мои лоты",
                    "click " + Bottom + "/button", "until \"Зелье жизни\"",
                    "click " + Item + "/PanelButton", "until \"Предложения рынка\"",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "until Trader",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/MarketProposalListDialogPrefab(Clone)/Grid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/BuyButton",
                    "until \"Купить лот?\"",
                    "type " + Box + "PriceQuantityConfirmMessageBox(Clone)/QuantityInputField/ValueInputField 2",
                    "click " + Box + "PriceQuantityConfirmMessageBox(Clone)/MbOkButton", "until \"Покупка совершена\"", "wait 2",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/MarketProposalListDialogPrefab(Clone)/CloseButton",
                    "click " + Trade + "/CloseButton", "wait 0.5",
                    "click " + Bottom + "[2]/button", "until \"на продажу\"", "wait 0.5",
                    "click " + Inventory, "until \"Выставить на рынок\"",
                    "click " + Hint + "ActionButtonsParent/DefaultButtonPrefab(Clone)", "until \"Выставить предмет на рынок?\"",
                    "type " + Box + "PutOnMarketConfirmDialogPrefab(Clone)/QuantityInputField/ValueInputField 2",
                    "type " + Box + "PutOnMarketConfirmDialogPrefab(Clone)/TallPriceInputField/InputField 12",
                    "click " + Box + "PutOnMarketConfirmDialogPrefab(Clone)/MbOkButton", "until \"Предмет выставлен на рынок\"", "wait 2",
                    "click " + ThingGrid + "/CloseButton", "wait 0.5",
                    "click " + Bottom + "[3]/button", "until \"Зелье жизни\"",
                    "click " + Item + "/PanelButton", "until \"Снять с продажи\"",
                    "click " + Hint + "ActionButtonsParent/RedDefaultButtonPrefab(Clone)", "until \"Товаров нет\""));

                Assert.Contains("until: \"Покупка совершена\"", output);
                Assert.Contains("until: \"Предмет выставлен на рынок\"", output);
                Assert.Contains("until: \"Товаров нет\"", output);
                // Three context actions arrive in script order: 8 for the lot purchase, 4096 for
                // listing, and 64 for the removal.
                Assert.Equal(new[] { 8, 4096, 64 }, Actions(game));
                Assert.Contains(game.Server.Received(), r => r.Id == 222);
                Assert.Contains(game.Server.Received(), r => r.Id == 355);
                // 484 means 16 talls were spent out of the 500 shown at sign-in.
                Assert.Equal(484, Talls(game));
                // No lot with seller 1001 remains in the server's market after the removal.
                Assert.DoesNotContain(game.Server.Game.World.Market, l => l.Seller == 1001);
            }
        }

        // Хранилище: забрать лук («Забрать»), затем положить зелья из инвентаря («В хранилище»).
        [Fact]
        public void StorageGetsAndPutsThings()
        {
            using (var game = new GameRun())
            {
                // The item hint is given a fixed wait 1.5 instead of a text wait. "Для боя" is
                // awaited as the sign that the thing grid is ready before Inventory is clicked.
                var output = game.Play(Go(6, "Забрать",
                    "click " + Bottom + "/button", "until Оружие", "wait 0.5",
                    "click " + Item + "/PanelButton", "wait 1.5",
                    "click " + Hint + "ActionButtonsParent/DefaultButtonPrefab(Clone)", "until \"Предмет забран\"", "wait 2",
                    "click " + Trade + "/CloseButton", "wait 0.5",
                    "click " + Bottom + "[2]/button", "until \"Для боя\"", "wait 0.5",
                    "click " + Inventory, "until \"В хранилище\"",
                    "type " + Hint + "QuantityInputField/ValueInputField 1",
                    "click " + Hint + "ActionButtonsParent/GreenButtonPrefab(Clone)", "until \"Предмет положен\"", "wait 0.5",
                    "show " + ThingGrid));

                Assert.Contains("until: \"Предмет забран\"", output);
                Assert.Contains("until: \"Предмет положен\"", output);
                // 16384 takes the thing out of storage and 32768 puts one in, in that order; the
                // server then holds thing 107 in the inventory and 105 in storage.
                Assert.Equal(new[] { 16384, 32768 }, Actions(game));
                var c = game.Server.Game.World.Characters.First(x => x.Id == 1001);
                Assert.Contains(c.Inventory, i => i.Thing == 107);
                Assert.Contains(c.Storage, i => i.Thing == 105);
                // One potion of three was put away: the inventory shows the other two.
                Assert.Contains("InventoryPanelContentPrefab(Clone)/GoTabContentGrid/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)/CountText [CanvasRenderer, Text] text=\"2\"", output);
            }
        }
    }
}
