/*
 * Protobuf-net request contract naming a hint by type and id, with an optional SubId that is
 * written only when set. DynamicHintResponseMessage embeds this message as its Request field.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Hints
{
    [ProtoContract]
    public class DynamicHintRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int HintType
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int Id
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public int? SubId
        {
            get; set;
        }

        public DynamicHintRequestMessage()
        {
        }

        public DynamicHintRequestMessage(int hintType, int id)
        {
            HintType = hintType;
            Id = id;
        }
    }
}
