using System.Collections.Generic;
using System.Text;
using Transport.Messages.Responses.Chat;
using UnityDI;

/// <summary>
/// Receives chat messages (4) for the whole game and adds each as a line to its tab. A line reads
/// "[time] sender » receiver: text"; the names are links that choose the recipient of a reply.
/// </summary>
public class ChatController : IDependent
{
    /// <summary>
    /// ChatResponseMessage.Type of team messages, which combat also shows as bubbles.
    /// </summary>
    public const int TYPE_TEAM = (int)EChatMessageType.MSG_TEAM;

    [Dependency]
    public IChat Chat { private get; set; }

    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.CHAT_RESPONCE, OnChatResponse);
    }

    /// <summary>
    /// Info messages go to the combat tab; admin, system and global ones to the general tab, as
    /// does any type not listed.
    /// </summary>
    public static EChatTab GetMessageTab(EChatMessageType type)
    {
        switch (type)
        {
            case EChatMessageType.MSG_PRIVATE:
            case EChatMessageType.MSG_OFFLINE:
                return EChatTab.PRIVATE;
            case EChatMessageType.MSG_CLAN:
                return EChatTab.CLAN;
            case EChatMessageType.MSG_ALLIANCE:
                return EChatTab.ALIANCE;
            case EChatMessageType.MSG_TEAM:
                return EChatTab.TEAM;
            case EChatMessageType.MSG_INFO:
                return EChatTab.COMBAT;
            default:
                return EChatTab.GENERAL;
        }
    }

    private void OnChatResponse(object msg)
    {
        var message = (ChatResponseMessage)msg;
        ChatContentHolder holder = Chat.GetChatContent(GetMessageTab((EChatMessageType)message.Type));
        var links = new List<BaseChatLink>();
        var text = new StringBuilder();
        if (!string.IsNullOrEmpty(message.Time))
        {
            text.Append('[').Append(message.Time).Append("] ");
        }
        // Messages without a sender (system and admin) show the text alone.
        if (!string.IsNullOrEmpty(message.Sender))
        {
            AppendPlayer(text, links, holder, message.SenderId, message.Sender);
            if (message.ReceiverId != null && !string.IsNullOrEmpty(message.Receiver))
            {
                text.Append(" » ");
                AppendPlayer(text, links, holder, message.ReceiverId.Value, message.Receiver);
            }
            text.Append(": ");
        }
        text.Append(message.Text);
        holder.AddMessage(new ChatLine(text.ToString(), links));
    }

    private static void AppendPlayer(StringBuilder text, IList<BaseChatLink> links, ChatContentHolder holder, int playerId, string login)
    {
        links.Add(new PlayerChatLink(text.Length, login.Length, playerId, login, holder.LinkClicked));
        text.Append(login);
    }
}
