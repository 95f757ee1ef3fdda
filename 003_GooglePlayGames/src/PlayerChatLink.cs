using System;

/// <summary>
/// A player's name in a chat line; a click hands the player to the chat window, which makes him the
/// recipient of the next message.
/// </summary>
public class PlayerChatLink : BaseChatLink, IChatLinkData
{
    private readonly Action<IChatLinkData> _clickCallback;

    public PlayerChatLink(int startIndexInLine, int length, int playerId, string login, Action<IChatLinkData> clickCallback)
        : base(startIndexInLine, length)
    {
        PlayerId = playerId;
        Login = login;
        _clickCallback = clickCallback;
    }

    public int PlayerId { get; private set; }

    public string Login { get; private set; }

    public override void Execute()
    {
        if (_clickCallback != null)
        {
            _clickCallback(this);
        }
    }
}
