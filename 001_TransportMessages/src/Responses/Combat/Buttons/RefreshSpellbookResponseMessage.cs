/*
 * Combat response listing spellbook entries, each with an id, a probability, a mana cost and a
 * flag for casting by movement points. The root holds only the repeated field 1. That list starts
 * empty, so a message with no items serializes to zero bytes.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.User.Wear;

namespace Transport.Messages.Responses.Combat.Buttons
{
    [ProtoContract]
    public class RefreshSpellbookResponseMessage
    {
        [ProtoMember(1)]
        public List<RefreshSpellbookResponseItem> Items { get; set; } = new List<RefreshSpellbookResponseItem>();
    }

    #region Subclasses

    [ProtoContract]
    public class RefreshSpellbookResponseItem
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Probability { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int ManaCost { get; set; }

        /// <summary>
        /// Because the member is required, false is still written as field 4.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public bool CanCastByMovementPoints { get; set; }

        public RefreshSpellbookResponseItem() {}

        /// <summary>
        /// Sets all four members, so an item built this way is complete.
        /// </summary>
        public RefreshSpellbookResponseItem(int id, int probability, int manaCost, bool canCastByMovementPoints)
        {
            Id = id;
            Probability = probability;
            ManaCost = manaCost;
            CanCastByMovementPoints = canCastByMovementPoints;
        }
    }

    #endregion Subclasses
}
