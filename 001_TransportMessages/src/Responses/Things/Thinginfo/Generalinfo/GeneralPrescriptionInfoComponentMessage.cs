/*
 * Describes one component of a prescription: thing id, image, count, subtype, level and rarity,
 * all required and always written. GeneralPrescriptionInfoMessage holds a list of these.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Thinginfo.Generalinfo {
    [ProtoContract]
    public class GeneralPrescriptionInfoComponentMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int ThingId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public string Image { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public int Count { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public int Thingsubtype { get; set; }

        
        [ProtoMember(5, IsRequired = true)]
        public int Level { get; set; }

        
        [ProtoMember(6, IsRequired = true)]
        public int Rarity { get; set; }

        public GeneralPrescriptionInfoComponentMessage() {
        }
        
        /// <summary>
        /// Takes the fields in the same order as their field numbers 1 to 6, so an instance built
        /// here is complete.
        /// </summary>
        public GeneralPrescriptionInfoComponentMessage(int thingId, string image, int count, int thingsubtype, int level, int rarity) {
            ThingId = thingId;
            Image = image;
            Count = count;
            Thingsubtype = thingsubtype;
            Level = level;
            Rarity = rarity;
        }
    }
}
