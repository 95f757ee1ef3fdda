/*
 * Stores the recipient, chat type and text, then builds a new ChatRequestMessage on each
 * GenerateMessage call. The enum type is sent as its int value, and a null recipient is passed
 * through as null.
 */
using System;
using Transport.Messages.Requests.Chat;

public class ChatRequest : BaseRequest
{
    private String msg;

    private Int32? recipientId;

    private Int32 type;

    public ChatRequest(Int32? recipientId, EChatMessageType type, String msg)
        : base(CHAT_REQUEST)
    {
        this.msg = msg;
        this.recipientId = recipientId;
        this.type = (Int32)type;
    }

    public override Object GenerateMessage()
    {
        return new ChatRequestMessage(msg, type) {RecipientId = recipientId};
    }
}
