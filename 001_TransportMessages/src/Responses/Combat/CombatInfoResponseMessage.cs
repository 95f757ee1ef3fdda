/*
 * Describes a combat in which only Id is required. The description, fighter count, time text,
 * level bounds and the two restriction flags are nullable and written only when set.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class CombatInfoResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = false)]
        public string Desc { get; set; }

        [ProtoMember(3, IsRequired = false)]
        public int? FighterCount { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public string Time { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public int? MinLevel { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public int? MaxLevel { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public bool? WithoutArts { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public bool? WithoutEnchantments { get; set; }

        public CombatInfoResponseMessage()
        {
        }

        /// <summary>
        /// Sets just the id, so a new instance serializes to field 1 alone until other properties
        /// are assigned.
        /// </summary>
        public CombatInfoResponseMessage(int id)
        {
            Id = id;
        }
    }
}
