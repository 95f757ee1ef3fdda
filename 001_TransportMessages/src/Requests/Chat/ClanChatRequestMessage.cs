/*
 * Holds a clan chat line, a required Alliance flag that is written even when false, and an
 * optional recipient id that is left out while null.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Chat
{
    [ProtoContract]
    public class ClanChatRequestMessage
    {
        /// <summary>
        /// Сообщение чата
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public string Message { get; set; }

        /// <summary>
        /// Сообщение альянсу
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public bool Alliance { get; set; }

        /// <summary>
        /// Id получателя
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? RecipientId { get; set; }

        public ClanChatRequestMessage()
        {
        }

        /// <summary>
        /// RecipientId stays null and is not serialized unless it is assigned after construction.
        /// </summary>
        public ClanChatRequestMessage(string message, bool alliance)
        {
            Message = message;
            Alliance = alliance;
        }
    }
}
