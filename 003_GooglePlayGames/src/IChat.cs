/*
 * Chat state: content per tab, the players on the current location, and Clear.
 */
using Transport.Messages.Common.User;

public interface IChat
{
	ChatContentHolder GetChatContent(EChatTab tab);
	ListWrapper<UserRowInfoMessage> PlayersOnLocation { get; }
	void Clear();
}
