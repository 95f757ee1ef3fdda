/*
 * Covers the chat window both end to end and in isolation. Two tests script a signed-in session
 * through GameRun, with a chat response pushed by game.Server, and check the printed window text
 * and the chat requests sent. The other tests call ChatController.GetMessageTab and
 * ChatContentHolder directly, with no game running.
 */
using System.Linq;
using Transport.Messages.Requests.Chat;
using Transport.Messages.Responses.Chat;
using Xunit;

namespace Game.Tests
{
    // Окно чата из левого нижнего меню: вкладки, ссылки на имена, список игроков; мигание кнопки чата.
    [Collection("Game")]
    public class ChatTests
    {
        private const string Menu = "SceneControllersInitializer/LeftBottomMenuScript/";
        private const string Window = "ModalWindowCanvasGroup/ModalWindowCanvas/ChatWindowPrefab(Clone)/";
        private const string Panel = Window + "PanelParent/StandardContentWindowPanelPrefab(Clone)/";
        private const string Lines = Panel + "PanelContentParent/ChatPanelContentPrefab(Clone)/TextScroller/Text";
        // Вкладки по порядку: общий, личный, клан, альянс (персонаж в клане).
        private const string ClanTab = Panel + "TabPanel/TabButton(Clone)[3]";

        /// <summary>
        /// Returns two steps joined by a newline: type the text into the input field, then click
        /// the button. Callers must split on the newline, as the first test does with SelectMany,
        /// or the pair reaches Play as one step.
        /// </summary>
        private static string Send(string text, string button = "SendMessageButton")
        {
            return "type " + Window + "ChatInputField " + text + "\nclick " + Window + button;
        }

        // Общий (3), личное по ссылке на имя (3, тип 2), клан (127); список игроков на локации (5).
        [Fact]
        public void SendOnGeneralPrivateByNameLinkAndClanTabs()
        {
            using (var game = new GameRun())
            {
                // The pushed response comes from sender id 1900, named Trader, with type 0.
                // Tapping Trader in the chat lines later makes the private message carry
                // RecipientId 1900, which is checked below.
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST,
                    () => game.Server.Push(4, new ChatResponseMessage("Кто на арену?", 1900, "Trader", 0, "12:00")),
                    GameRun.SignInToTown.Concat(new[]
                    {
                        "click Canvas/BottomPanel/buttonsPanel/buttonPrefab(Clone)[2]/button", "until Торговать 20",
                        "click " + Menu + "ChatMenuButton", "until \"Trader: Кто на арену?\" 10",
                        Send("Привет всем"), "until \"Aldric: Привет всем\" 10",
                        "tap " + Lines + " Trader", Send("Пойдём", "SendPrivateMessageButton"), "until \"Aldric » Trader: Пойдём\" 10",
                        "click " + ClanTab, Send("Сбор в полдень"), "until \"Aldric: Сбор в полдень\" 10",
                        "show " + Panel + "TabPanel/TabNameText",
                        "show " + Window + "PanelParent/StandardContentWindowPanelPrefab(Clone)[2]/PanelContentParent/ChatUserListPanelContentPrefab(Clone)"
                    }).SelectMany(c => c.Split('\n')).ToArray());

                // Request id 3 carries ChatRequestMessage bodies. Both the general line and the
                // private line go through it, told apart by MsgType 0 and 2.
                var chat = game.Server.Received().Where(r => r.Id == 3).Select(r => (ChatRequestMessage)r.Body).ToList();
                Assert.Contains(chat, m => m.MsgType == 0 && m.Message == "Привет всем");
                Assert.Contains(chat, m => m.MsgType == 2 && m.RecipientId == 1900 && m.Message == "Пойдём");
                // The clan tab sends request 127 rather than 3, and Alliance false marks it as
                // clan chat, not alliance chat.
                Assert.Contains(game.Server.Received(), r => r.Id == 127 && !((ClanChatRequestMessage)r.Body).Alliance);
                Assert.Contains("until: \"Aldric » Trader: Пойдём\"", output);
                Assert.Contains("TabNameText [CanvasRenderer, Text] text=\"Клан\"", output);
                Assert.Contains("until: \"Aldric: Сбор в полдень\"", output);
                Assert.Contains("LoginText [CanvasRenderer, Text] text=\"Aldric\"", output);
                // Moved from the town to the shop: the list holds one's own row once.
                Assert.Single(output.Split('\n'), l => l.Contains("ChatUserListPanelContentPrefab(Clone)/") && l.Contains("/LoginText ["));
            }
        }

        // Личное сообщение при закрытом окне: кнопка мигает, окно открывается на личной вкладке;
        // потом открытая вкладка запоминается до следующего открытия.
        [Fact]
        public void ChatButtonBlinksOnPrivateMessageAndLastTabIsRemembered()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(BaseRequest.MAP_LOADED_REQUEST,
                    () => game.Server.Push(4, new ChatResponseMessage("Зайди ко мне", 1002, "Mira", 2, "12:00") { ReceiverId = 1001, Receiver = "Aldric" }),
                    GameRun.SignInToTown.Concat(new[]
                    {
                        "wait 1", "show " + Menu + "ChatButtonAnimator",
                        "click " + Menu + "ChatMenuButton", "until \"Mira » Aldric: Зайди ко мне\" 10",
                        "show " + Menu + "ChatButtonAnimator", "show " + Panel + "TabPanel/TabNameText",
                        "click " + ClanTab, "click " + Window + "CloseButton", "wait 0.5",
                        "click " + Menu + "ChatMenuButton", "wait 1", "show " + Panel + "TabPanel/TabNameText"
                    }).ToArray());

                // Splitting on the animator's label leaves one piece per show of
                // ChatButtonAnimator, and the first line of each piece holds its state. The
                // expected pair means it was animating before the window opened and stopped once
                // it was opened.
                var shows = output.Split("ChatButtonAnimator [Animator]").Skip(1).Select(s => s.Split('\n')[0].Trim()).ToList();
                Assert.Equal(new[] { "anim=True", "anim=False" }, shows);
                // The first TabNameText shown is the tab the window opened on for the private
                // message. The last one is shown after the clan tab was picked and the window was
                // closed and reopened.
                var tabs = output.Split('\n').Where(l => l.Contains("TabPanel/TabNameText [")).ToList();
                Assert.Contains("text=\"Личный\"", tabs[0]);
                Assert.Contains("text=\"Клан\"", tabs.Last());
            }
        }

        // Маршрут сообщений по вкладкам (ChatController.GetMessageTab).
        [Theory]
        [InlineData(EChatMessageType.MSG_COMMON, EChatTab.GENERAL)]
        [InlineData(EChatMessageType.MSG_ADMIN, EChatTab.GENERAL)]
        [InlineData(EChatMessageType.MSG_PRIVATE, EChatTab.PRIVATE)]
        [InlineData(EChatMessageType.MSG_OFFLINE, EChatTab.PRIVATE)]
        [InlineData(EChatMessageType.MSG_CLAN, EChatTab.CLAN)]
        [InlineData(EChatMessageType.MSG_ALLIANCE, EChatTab.ALIANCE)]
        [InlineData(EChatMessageType.MSG_TEAM, EChatTab.TEAM)]
        [InlineData(EChatMessageType.MSG_INFO, EChatTab.COMBAT)]
        public void MessagesGoToTheirTab(EChatMessageType type, EChatTab tab)
        {
            Assert.Equal(tab, ChatController.GetMessageTab(type));
        }

        // Вкладка хранит последние 100 строк; щелчок по имени в строке доходит до слушателя вкладки.
        [Fact]
        public void ContentKeepsLastLinesAndPassesNameLinkClicks()
        {
            var holder = new ChatContentHolder();
            IChatLinkData clicked = null;
            holder.OnContentLinkClick += link => clicked = link;
            PlayerChatLink name = null;
            for (int i = 0; i < 105; i++)
            {
                // Each link gets holder.LinkClicked as its click callback. Only the last link
                // stays in name, and executing it must raise OnContentLinkClick with that link.
                name = new PlayerChatLink(0, 4, 1002, "Mira", holder.LinkClicked);
                holder.AddMessage(new ChatLine("Mira: " + i, new BaseChatLink[] { name }));
            }

            Assert.Equal(100, holder.Content.Count);
            Assert.Equal("Mira: 5", holder.Content[0].GetText());
            name.Execute();
            Assert.Equal(1002, ((PlayerChatLink)clicked).PlayerId);
        }
    }
}
