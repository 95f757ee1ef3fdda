/*
 * Gives general info on a thing: four required identity fields, then seven nullable fields, each
 * written only when set. One of these is AddedParams, a nested GeneralThingInfoParamsMessage. A
 * reader therefore has to treat a missing level, durability, removal time, parameter set or recipe
 * value as null.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Thinginfo.Generalinfo {
    [ProtoContract]
    public class GeneralThingInfoMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int ThingId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int SubType { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public string Image { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public int Rarity { get; set; }

        
        [ProtoMember(5, IsRequired = false)]
        public int? Level { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public int? Durability { get; set; }

        
        /// <summary>
        /// RemoveTime is a nullable long, written as a plain varint when present.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public long? RemoveTime { get; set; }

        
        [ProtoMember(8, IsRequired = false)]
        public GeneralThingInfoParamsMessage AddedParams { get; set; }

        
        [ProtoMember(9, IsRequired = false)]
        public int? PreferableClassMask { get; set; }

        
        [ProtoMember(10, IsRequired = false)]
        public int? RecipeLootabilitygroup { get; set; }

        
        [ProtoMember(11, IsRequired = false)]
        public int? RecipeMinProfValue { get; set; }

        public GeneralThingInfoMessage() {
        }
        
        /// <summary>
        /// Sets just the four required fields. The output holds only fields 1 to 4 until the
        /// optional ones are assigned.
        /// </summary>
        public GeneralThingInfoMessage(int thingId, int subType, string image, int rarity) {
            ThingId = thingId;
            SubType = subType;
            Image = image;
            Rarity = rarity;
        }
    }
}
