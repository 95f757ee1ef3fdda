/*
 * Stores the recipient, alliance flag and text, then builds a new ClanChatRequestMessage on each
 * GenerateMessage call. A null recipient is passed through unchanged as RecipientId.
 */
using System;
using Transport.Messages.Requests.Chat;

public class ClanChatRequest : BaseRequest {

    private String msg;

    private Int32? recipientId;

    private bool alliance;

    public ClanChatRequest(Int32? recipientId, bool alliance, String msg)
        : base(CLAN_CHAT_REQUEST)
    {
        this.msg = msg;
        this.recipientId = recipientId;
        this.alliance = alliance;
    }

    public override Object GenerateMessage()
    {
        return new ClanChatRequestMessage(msg, alliance) { RecipientId = recipientId };
    }
}
