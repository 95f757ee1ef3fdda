/*
 * Protobuf-net response contract that carries the DynamicHintRequestMessage it was built from, a
 * required nested ActionEffectDescriptionMessage, and optional costs, recharge and level. The
 * two-argument constructor sets only the two nested messages. The nullable numbers stay null, and
 * so are not written, unless assigned.
 */
using ProtoBuf;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Requests.Hints;

namespace Transport.Messages.Responses.Hints
{
    [ProtoContract]
    public class DynamicHintResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public DynamicHintRequestMessage Request
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public int? Manacost
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public int? Staminacost
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public int? Expowercost
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public int? Recharge
        {
            get; set;
        }

        /// <summary>
        /// Level uses tag 7 although it is declared before tag 6. Protobuf-net matches fields by
        /// tag, so the order of declaration has no effect on the wire.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int? Level
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = true)]
        public ActionEffectDescriptionMessage ActionEffectMessage
        {
            get; set;
        }

        public DynamicHintResponseMessage()
        {
        }

        public DynamicHintResponseMessage(DynamicHintRequestMessage request, ActionEffectDescriptionMessage actionEffectMessage)
        {
            Request = request;
            ActionEffectMessage = actionEffectMessage;
        }
    }
}
