/*
 * Groups an optional duration with a list of effect items and a list of text lines for one action
 * effect.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.Descriptions.Effects
{
    [ProtoContract]
    public class ActionEffectDescriptionMessage
    {
        [ProtoMember(1, IsRequired = false)]
        public int? Duration {get; set;}

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them without a check, and
        /// an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(2)]
        public List<ActionEffectDescriptionMessageItem> ActionEffectItems { get; set; } = new List<ActionEffectDescriptionMessageItem>();

        [ProtoMember(3)]
        public List<string> TextItems { get; set; } = new List<string>();
    }
}
