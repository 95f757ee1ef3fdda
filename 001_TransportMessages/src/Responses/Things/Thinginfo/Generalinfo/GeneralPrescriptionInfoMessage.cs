/*
 * Describes a prescription. Fields 1 to 4 hold the prescription thing itself, followed by
 * profession and success data and a price. Fields 9 to 14 hold the resulting thing, then come an
 * optional removal time and a repeated list of GeneralPrescriptionInfoComponentMessage entries.
 * Fields 1 to 14 are required and always written, and the constructor takes exactly these fourteen
 * values in field-number order.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Things.Thinginfo.Generalinfo {
    [ProtoContract]
    public class GeneralPrescriptionInfoMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int ThingId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int SubType { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public string Image { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public int Rarity { get; set; }

        
        [ProtoMember(5, IsRequired = true)]
        public int Profession { get; set; }

        
        [ProtoMember(6, IsRequired = true)]
        public int ProfessionValue { get; set; }

        
        [ProtoMember(7, IsRequired = true)]
        public int SuccessPercent { get; set; }

        
        /// <summary>
        /// Price is a float, which protobuf-net writes as a fixed four-byte value with single
        /// precision, so 0.1 is stored as about 0.100000001.
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
        public float Price { get; set; }

        
        [ProtoMember(9, IsRequired = true)]
        public int ResultThingId { get; set; }

        
        [ProtoMember(10, IsRequired = true)]
        public string ResultThingImage { get; set; }

        
        [ProtoMember(11, IsRequired = true)]
        public int ResultThingCount { get; set; }

        
        [ProtoMember(12, IsRequired = true)]
        public int ResultThingSubtype { get; set; }

        
        [ProtoMember(13, IsRequired = true)]
        public int ResultThingLevel { get; set; }

        
        [ProtoMember(14, IsRequired = true)]
        public int ResultThingRarity { get; set; }

        
        /// <summary>
        /// RemoveTime is nullable, so no removal time is written unless one is set.
        /// </summary>
        [ProtoMember(15, IsRequired = false)]
        public long? RemoveTime { get; set; }

        
        [ProtoMember(16)]
        public List<GeneralPrescriptionInfoComponentMessage> Components { get { return components; } set { components = value; } }
        /// <summary>
        /// Starts empty, so the list is non-null after construction. Components are added to it
        /// afterwards because the constructor does not take them.
        /// </summary>
        private List<GeneralPrescriptionInfoComponentMessage> components = new List<GeneralPrescriptionInfoComponentMessage>();

        public GeneralPrescriptionInfoMessage() {
        }
        
        public GeneralPrescriptionInfoMessage(int thingId, int subType, string image, int rarity, int profession, int professionValue, int successPercent, float price, int resultThingId, string resultThingImage, int resultThingCount, int resultThingSubtype, int resultThingLevel, int resultThingRarity) {
            ThingId = thingId;
            SubType = subType;
            Image = image;
            Rarity = rarity;
            Profession = profession;
            ProfessionValue = professionValue;
            SuccessPercent = successPercent;
            Price = price;
            ResultThingId = resultThingId;
            ResultThingImage = resultThingImage;
            ResultThingCount = resultThingCount;
            ResultThingSubtype = resultThingSubtype;
            ResultThingLevel = resultThingLevel;
            ResultThingRarity = resultThingRarity;
        }
    }
}
