/*
 * Holds one outgoing chat line and its numeric type as required fields, plus an optional recipient
 * id that is written only when not null.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Chat
{
    [ProtoContract]
    public class ChatRequestMessage
    {
        /// <summary>
        /// Сообщение чата
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public string Message { get; set; }

        /// <summary>
        /// Тип сообщения
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int MsgType { get; set; }

        /// <summary>
        /// Id получателя
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? RecipientId { get; set; }

        public ChatRequestMessage()
        {
        }

        /// <summary>
        /// Leaves RecipientId null, so a message built this way carries no recipient field at all.
        /// </summary>
        public ChatRequestMessage(string message, int msgType)
        {
            Message = message;
            MsgType = msgType;
        }
    }
}
