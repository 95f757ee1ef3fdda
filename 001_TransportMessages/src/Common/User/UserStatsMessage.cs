/*
 * Protobuf-net contract describing a character's attributes, defenses and rank. Tags 1 to 12 are
 * required base values, which are always written even when zero and are filled together by the
 * twelve-argument constructor. Tags 13 to 23 are optional nullable counterparts, one for each base
 * value except Rank, carrying the same names with an Md prefix. They are set only through their
 * properties and are left out of the stream while null.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User
{
    [ProtoContract]
    public class UserStatsMessage
    {
        /// <summary>
        /// Tag numbers, not the order of declaration, identify each field on the wire. Renumbering
        /// any tag here breaks reading by a peer that uses the current numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int Strength
        {
            get; set;
        }
        [ProtoMember(2, IsRequired = true)]
        public int Dexterity
        {
            get; set;
        }
        [ProtoMember(3, IsRequired = true)]
        public int Constitution
        {
            get; set;
        }
        [ProtoMember(4, IsRequired = true)]
        public int Intelligence
        {
            get; set;
        }
        [ProtoMember(5, IsRequired = true)]
        public int Wisdom
        {
            get; set;
        }
        [ProtoMember(6, IsRequired = true)]
        public int Luck
        {
            get; set;
        }

        [ProtoMember(7, IsRequired = true)]
        public int Reaction
        {
            get; set;
        }
        [ProtoMember(8, IsRequired = true)]
        public int Armor
        {
            get; set;
        }
        [ProtoMember(9, IsRequired = true)]
        public int WhiteMagicProtection
        {
            get; set;
        }
        [ProtoMember(10, IsRequired = true)]
        public int AstralMagicProtection
        {
            get; set;
        }
        [ProtoMember(11, IsRequired = true)]
        public int BlackMagicProtection
        {
            get; set;
        }

        /// <summary>
        /// Rank is the last required field and has no Md counterpart.
        /// </summary>
        [ProtoMember(12, IsRequired = true)]
        public int Rank
        {
            get; set;
        }


        /// <summary>
        /// A null here is not written, so a receiver can tell an absent value from zero, which the
        /// required base fields cannot express.
        /// </summary>
        [ProtoMember(13, IsRequired = false)]
        public int? MdStrength
        {
            get; set;
        }

        [ProtoMember(14, IsRequired = false)]
        public int? MdDexterity
        {
            get; set;
        }

        [ProtoMember(15, IsRequired = false)]
        public int? MdConstitution
        {
            get; set;
        }

        [ProtoMember(16, IsRequired = false)]
        public int? MdIntelligence
        {
            get; set;
        }

        [ProtoMember(17, IsRequired = false)]
        public int? MdWisdom
        {
            get; set;
        }

        [ProtoMember(18, IsRequired = false)]
        public int? MdLuck
        {
            get; set;
        }

        [ProtoMember(19, IsRequired = false)]
        public int? MdReaction
        {
            get; set;
        }


        [ProtoMember(20, IsRequired = false)]
        public int? MdArmor
        {
            get; set;
        }

        [ProtoMember(21, IsRequired = false)]
        public int? MdWhiteMagicProtection
        {
            get; set;
        }

        [ProtoMember(22, IsRequired = false)]
        public int? MdAstralMagicProtection
        {
            get; set;
        }

        [ProtoMember(23, IsRequired = false)]
        public int? MdBlackMagicProtection
        {
            get; set;
        }

        /// <summary>
        /// Protobuf-net uses this constructor when reading. The Md fields stay null unless they are
        /// present in the stream.
        /// </summary>
        public UserStatsMessage()
        {
        }

        /// <summary>
        /// Sets only the twelve base values. The Md fields stay null until assigned, so a message
        /// built this way carries no Md data.
        /// </summary>
        public UserStatsMessage(int strength, int dexterity, int constitution, int intelligence, int wisdom, int luck, int reaction, int armor, int whiteMagicProtection, int astralMagicProtection, int blackMagicProtection, int rank)
        {
            Strength = strength;
            Dexterity = dexterity;
            Constitution = constitution;
            Intelligence = intelligence;
            Wisdom = wisdom;
            Luck = luck;
            Reaction = reaction;
            Armor = armor;
            WhiteMagicProtection = whiteMagicProtection;
            AstralMagicProtection = astralMagicProtection;
            BlackMagicProtection = blackMagicProtection;
            Rank = rank;
        }
    }
}
