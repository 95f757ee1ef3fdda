/*
 * Combat response with one CharacterIndicatorsMessage per character. Each carries the user id,
 * current and maximum life, mana, stamina and expower, plus optional dead and decayed flags. The
 * nine ints are required and set by the constructor. The flags stay null, and off the wire, until
 * assigned.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class IndicatorsResponseMessage 
    {
        [ProtoMember(1)]
        public List<CharacterIndicatorsMessage> Indicators { get; set; } = new List<CharacterIndicatorsMessage>();
    }

    #region Subclasses

    [ProtoContract]
    public class CharacterIndicatorsMessage
    {
        /// <summary>
        /// UserId and CurrentLife use ZigZag, so their negative values stay short. The other ints
        /// use plain varints, where any negative value takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int UserId { get; set; }

        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int CurrentLife { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int MaxLife { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public int CurrentMana { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int MaxMana { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public int CurrentStamina { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public int MaxStamina { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public int CurrentExpower { get; set; }

        [ProtoMember(9, IsRequired = true)]
        public int MaxExpower { get; set; }

        /// <summary>
        /// Nullable flags let a receiver tell "not sent" from false; an explicit false is still
        /// written as field 10 or 11.
        /// </summary>
        [ProtoMember(10, IsRequired = false)]
        public bool? Dead { get; set; }

        [ProtoMember(11, IsRequired = false)]
        public bool? Decayed { get; set; }

        public CharacterIndicatorsMessage() {}

        /// <summary>
        /// Arguments follow field order 1 to 9 and set every required member.
        /// </summary>
        public CharacterIndicatorsMessage(int userId, int currentLife, int maxLife, int currentMana, int maxMana, int currentStamina, int maxStamina, int currentExpower, int maxExpower)
        {
            UserId = userId;
            CurrentLife = currentLife;
            MaxLife = maxLife;
            CurrentMana = currentMana;
            MaxMana = maxMana;
            CurrentStamina = currentStamina;
            MaxStamina = maxStamina;
            CurrentExpower = currentExpower;
            MaxExpower = maxExpower;
        }
    }

    #endregion Subclasses
}
