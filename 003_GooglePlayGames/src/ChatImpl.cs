using System.Collections.Generic;
using Transport.Messages.Common.User;

/// <summary>
/// Chat state of the session: one content holder per tab, kept for the whole game so open windows
/// stay bound to it, and the players on the current location.
/// </summary>
public class ChatImpl : IChat
{
    private readonly Dictionary<EChatTab, ChatContentHolder> _content = new Dictionary<EChatTab, ChatContentHolder>();

    private readonly ListWrapper<UserRowInfoMessage> _playersOnLocation = new ListWrapper<UserRowInfoMessage>(new List<UserRowInfoMessage>());

    public ChatContentHolder GetChatContent(EChatTab tab)
    {
        ChatContentHolder holder;
        if (!_content.TryGetValue(tab, out holder))
        {
            holder = new ChatContentHolder();
            _content.Add(tab, holder);
        }
        return holder;
    }

    public ListWrapper<UserRowInfoMessage> PlayersOnLocation
    {
        get { return _playersOnLocation; }
    }

    public void Clear()
    {
        foreach (var holder in _content.Values)
        {
            holder.Clear();
        }
        _playersOnLocation.Clear();
    }
}
