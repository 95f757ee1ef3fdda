/*
 * Lists spells for a user. The root holds a repeated Spells field, and each
 * SpellbookResponseItemMessage carries seven required ints: id, side, phase, target, target
 * condition, mana cost and probability. Unlike UpdateButtonMessage, every member here is required
 * and set by the constructor.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class SpellbookResponseMessage
    {
        [ProtoMember(1)]
        public List<SpellbookResponseItemMessage> Spells { get; set; } = new List<SpellbookResponseItemMessage>();
    }

    #region Subclasses

    [ProtoContract]
    public class SpellbookResponseItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Side { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Phase { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public int Target { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int TargetCondition { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public int ManaCost { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public int Probability { get; set; }

        public SpellbookResponseItemMessage() {}

        /// <summary>
        /// Arguments follow field order, so manaCost comes before probability, the reverse of the
        /// RefreshSpellbookResponseItem constructor.
        /// </summary>
        public SpellbookResponseItemMessage(int id, int side, int phase, int target, int targetCondition, int manaCost, int probability)
        {
            Id = id;
            Side = side;
            Phase = phase;
            Target = target;
            TargetCondition = targetCondition;
            ManaCost = manaCost;
            Probability = probability;
        }
    }

    #endregion Subclasses
}
