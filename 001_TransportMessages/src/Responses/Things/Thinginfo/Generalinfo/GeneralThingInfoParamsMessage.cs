/*
 * Holds a set of optional thing stats in which every property is a nullable int. Only the stats
 * that are set appear on the wire, and an instance with all nulls serializes to nothing. Fourteen
 * of the seventeen fields use ZigZag encoding, while MinDamage, MaxDamage and Range use plain
 * varints.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Thinginfo.Generalinfo {
    [ProtoContract]
    public class GeneralThingInfoParamsMessage {
        
        /// <summary>
        /// With ZigZag, -3 is written as 5 and 3 as 6, each in one byte, whereas a plain varint
        /// would spend ten bytes on -3.
        /// </summary>
        [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Strength { get; set; }

        
        [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Dexterity { get; set; }

        
        [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Constitution { get; set; }

        
        [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Intelligence { get; set; }

        
        [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Wisdom { get; set; }

        
        [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Luck { get; set; }

        
        [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Reaction { get; set; }

        
        [ProtoMember(8, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Armor { get; set; }

        
        [ProtoMember(9, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? AddStamina { get; set; }

        
        [ProtoMember(10, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? WhiteMagicProtection { get; set; }

        
        [ProtoMember(11, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? BlackMagicProtection { get; set; }

        
        [ProtoMember(12, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? AstralMagicProtection { get; set; }

        
        /// <summary>
        /// These three fields use plain varint encoding. Changing one of them to ZigZag would
        /// change how existing bytes decode, so a stored 6 would read as 3.
        /// </summary>
        [ProtoMember(13, IsRequired = false)]
        public int? MinDamage { get; set; }

        
        [ProtoMember(14, IsRequired = false)]
        public int? MaxDamage { get; set; }

        
        [ProtoMember(15, IsRequired = false)]
        public int? Range { get; set; }

        
        [ProtoMember(16, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? DeltaDamage { get; set; }

        
        [ProtoMember(17, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? DeltaRange { get; set; }

        public GeneralThingInfoParamsMessage() {
        }
    }
}
