/*
 * Protobuf-net contract holding one amount per currency, all six optional. A sender writes only
 * the currencies it sets, and a receiver sees null for the rest.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User
{
    [ProtoContract]
    public class UserCashMessage
    {
        [ProtoMember(1, IsRequired = false)]
        public float? Talls
        {
            get; set;
        }
        [ProtoMember(2, IsRequired = false)]
        public float? Gold
        {
            get; set;
        }


        /// <summary>
        /// Unlike the float amounts at tags 1, 2 and 4, this field and tags 5 and 6 hold whole
        /// numbers.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? ArtCrystals
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public float? Warrior
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public int? Trophy
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = false)]
        public int? Relicts
        {
            get; set;
        }

        public UserCashMessage()
        {

        }
    }
}
