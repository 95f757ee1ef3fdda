/*
 * Protobuf-net contract with current and maximum values for four character gauges: mana, life,
 * energy and charges. Every field is required, so all eight are written even when zero. The
 * eight-argument constructor fills them in tag order.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User
{
    [ProtoContract]
    public class UserIndicatorsMessage
    {
        /// <summary>
        /// Nothing checks that a current value stays at or below its maximum; whatever pair the
        /// sender sets is written as is.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int CurrentMana
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int MaxMana
        {
            get; set;
        }


        [ProtoMember(3, IsRequired = true)]
        public int CurrentLife
        {
            get; set;
        }
        
        [ProtoMember(4, IsRequired = true)]
        public int MaxLife
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = true)]
        public int CurrentEnergy
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = true)]
        public int MaxEnergy
        {
            get; set;
        }
        [ProtoMember(7, IsRequired = true)]
        public int CurrentCharges
        {
            get; set;
        }

        [ProtoMember(8, IsRequired = true)]
        public int MaxCharges
        {
            get; set;
        }

        /// <summary>
        /// Protobuf-net uses this constructor when reading. Every value starts at zero until the
        /// stream supplies it.
        /// </summary>
        public UserIndicatorsMessage()
        {

        }

        public UserIndicatorsMessage(int currentMana, int maxMana, int currentLife, int maxLife, int currentEnergy, int maxEnergy, int currentCharges, int maxCharges)
        {
            CurrentMana = currentMana;
            MaxMana = maxMana;
            CurrentLife = currentLife;
            MaxLife = maxLife;
            CurrentEnergy = currentEnergy;
            MaxEnergy = maxEnergy;
            CurrentCharges = currentCharges;
            MaxCharges = maxCharges;
        }
    }
}
