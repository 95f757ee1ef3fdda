/*
 * A chat line sent to clients, with required text, sender, type and time fields, optional receiver
 * fields, and a repeated list of URLSubstituteMessage entries. Each entry holds a start index, a
 * length and a URL string. Both classes are protobuf-net contracts. Their parameterless
 * constructors serve deserialization, and their other constructors fill only the required members.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Chat
{
    [ProtoContract]
    public class ChatResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Text { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int SenderId { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string Sender { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public int Type { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public string Time { get; set; }

        /// <summary>
        /// The constructor leaves ReceiverId and Receiver null, so they are sent only when set.
        /// </summary>
        [ProtoMember(6, IsRequired = false)]
        public int? ReceiverId { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public string Receiver { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check; an empty list
        /// writes nothing for field 8.
        /// </summary>
        [ProtoMember(8)]
        public List<URLSubstituteMessage> Urls { get; set; } = new List<URLSubstituteMessage>();

        public ChatResponseMessage() {}

        public ChatResponseMessage(string text, int senderId, string sender, int type, string time)
        {
            Text = text;
            SenderId = senderId;
            Sender = sender;
            Type = type;
            Time = time;
        }
    }

    [ProtoContract]
    public class URLSubstituteMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int StartIndex { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Length { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string Url { get; set; }

        public URLSubstituteMessage() { }

        public URLSubstituteMessage(int startIndex, int length, string url)
        {
            StartIndex = startIndex;
            Length = length;
            Url = url;
        }
    }
}
