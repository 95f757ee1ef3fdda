/*
 * Opens the payment dialog from the top currency panel and checks three outcomes. The first is
 * talls bought with gold on the server. The second is a gold tab that reports purchases
 * unavailable and charges nothing. The third is a server refusal for too few talls that leads back
 * into the dialog. Each test signs in as Aldric and drives the dialog by object paths. It then
 * checks the printed text, the recorded requests and the character in the stub world.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // Окно оплаты с верхней панели: таллы за золото на сервере (358 → 344), золото через магазин,
    // которого нет (ничего не зачисляется), нехватка денег (429).
    [Collection("Game")]
    public class PaymentTests
    {
        private const string Dialog = "ModalWindowCanvasGroup/ModalWindowCanvas/PaymentDialog(Clone)";

        [Fact]
        public void BuyTallsForGold()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/UserCurrencyPanel/CurrencyPrefab(Clone)[1]",
                    "until Таллы 5",
                    "click " + Dialog + "/PaymentDialogButton1/Button",
                    "until \"Купить 100 таллов\" 5",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/PriceConfirmMessageBox(Clone)/MbOkButton",
                    "until \"Покупка прошла успешно\" 5",
                    "show Canvas/UserCurrencyPanel",
                    // Вкладка кристаллов: один пакет, вторая кнопка таллов не остаётся на экране.
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/MessageBoxWithHeader(Clone)/MbOkButton",
                    "click " + Dialog + "/TabsPanel/TabButton(Clone)[2]",
                    "until Кристаллы 5",
                    "show " + Dialog
                }).ToArray());

                Assert.Contains("until: \"Покупка прошла успешно\"", output);
                // Gold starts at 20, as GoldFromTheStoreIsNotPaid reads back unchanged. So text 19
                // matches the balance after this purchase, and 600 is the other value expected on
                // the panel.
                Assert.Contains("text=\"600\"", output);
                Assert.Contains("text=\"19\"", output);
                Assert.Contains("until: \"Кристаллы\" at " + Dialog, output);
                // The crystals tab is printed, and no PaymentDialogButton2 path appears anywhere
                // in the output.
                Assert.DoesNotContain(Dialog + "/PaymentDialogButton2", output);
            }
        }

        // Магазин (заглушка) недоступен: вкладка золота ждёт и показывает ошибку, покупка не уходит.
        [Fact]
        public void GoldFromTheStoreIsNotPaid()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown.Concat(new[]
                {
                    "click Canvas/UserCurrencyPanel/CurrencyPrefab(Clone)[2]",
                    "until \"Покупки недоступны\" 5",
                    "show Canvas/UserCurrencyPanel"
                }).ToArray());

                Assert.Contains("until: \"Покупки недоступны\"", output);
                Assert.Contains("text=\"20\"", output);
                // Neither 398 nor 358 may reach the server, and the stub world's gold stays at 20.
                // A failing store therefore neither sends a purchase nor changes the balance.
                Assert.DoesNotContain(game.Server.Received(), r => r.Id == 398 || r.Id == 358);
                Assert.Equal(20, game.Server.Game.World.Characters.First(c => c.Login == "Aldric").Cash.Gold);
            }
        }

        // Платный перенос к NPC без таллов: сервер отвечает 429, игра спрашивает и открывает окно оплаты.
        [Fact]
        public void NotEnoughCashAsksThenOpensThePayments()
        {
            using (var game = new GameRun())
            {
                // The world is changed before Play starts the client, so the sign-in already sees
                // 5 talls, Location 3 and quest 1 at 0.
                var aldric = game.Server.Game.World.Characters.First(c => c.Login == "Aldric");
                aldric.Cash.Talls = 5;
                aldric.Location = 3;
                aldric.Quests[1] = 0;
                // These are SignInToTown's first four steps. They end with a fixed 3-second wait
                // instead of its final wait for a town label.
                var output = game.Play(new[]
                {
                    "until \"Другие способы входа\" 30",
                    "click SceneControllersInitializer/LoginComponent/DeviceIdentificatorButton",
                    "until Aldric 20",
                    "click SceneControllersInitializer/CharacterSelectorComponent/LoginButton",
                    "wait 3",
                    "click Canvas/NpcFaces/ContentMask/RectTransformDimensionsChangeFilter/ItemRendererPrefab(Clone)[1]",
                    "until 0/3 5",
                    "click ModalWindowCanvasGroup/ModalWindowCanvas/QuestDialogPrefab(Clone)/TravelButton",
                    "until Стоимость 5",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/PriceConfirmMessageBox(Clone)/MbOkButton",
                    "until \"Не хватает таллов\" 5",
                    "click MessageBoxCanvasGroup/MessageBoxCanvas/ConfirmMessageBox(Clone)/MbOkButton",
                    "until Таллы 5"
                });

                Assert.Contains("until: \"Не хватает таллов\"", output);
                Assert.Contains("until: \"Таллы\" at " + Dialog, output);
                // The refused travel leaves the stub character's talls at 5, so nothing was
                // charged.
                Assert.Equal(5, aldric.Cash.Talls);
            }
        }
    }
}
