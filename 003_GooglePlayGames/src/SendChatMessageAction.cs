/// <summary>
/// Sends chat text; the recipient id is nullable and isPrivate marks the message private.
/// </summary>
public delegate void SendChatMessageAction(int? recipientId, string message, bool isPrivate);
