/*
 * Holds one effect entry, made of an effect type with a minimum and a maximum, serialized with
 * protobuf-net.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Descriptions.Effects
{
    [ProtoContract]
    public class ActionEffectDescriptionMessageItem
    {
        [ProtoMember(1, IsRequired = true)]
        public int EffectType { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int MinEffect { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int MaxEffect { get; set; }

        public ActionEffectDescriptionMessageItem()
        {}

        /// <summary>
        /// Nothing here ties the two bounds together; minEffect 5 with maxEffect 3 is stored
        /// exactly as given.
        /// </summary>
        public ActionEffectDescriptionMessageItem(int effectType, int minEffect, int maxEffect)
        {
            EffectType = effectType;
            MinEffect = minEffect;
            MaxEffect = maxEffect;
        }
    }
}
