/*
 * Two combat responses. WearResponseMessage pairs a user id with a list of InventorySlotMessage
 * entries and an optional ExchangeWeapon flag. ConfirmMoveResponseMessage reports a user id, a
 * status flag and optional X, Y and Haunting values. Both constructors set only the required
 * members and leave the rest null.
 */
using ProtoBuf;
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class WearResponseMessage 
    {
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public List<InventorySlotMessage> Slots { get; set; } = new List<InventorySlotMessage>();

        [ProtoMember(3, IsRequired = false)]
        public bool? ExchangeWeapon { get; set; }

        public WearResponseMessage() {}

        public WearResponseMessage(int userId)
        {
            UserId = userId;
        }
    }

    [ProtoContract]
    public class ConfirmMoveResponseMessage 
    {
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public bool Status { get; set; }


        /// <summary>
        /// X and Y are nullable, so a response can carry a status without coordinates; they are
        /// written only when set.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? X { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public int? Y { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public bool? Haunting { get; set; }

        public ConfirmMoveResponseMessage() {}

        public ConfirmMoveResponseMessage(int userId, bool status)
        {
            UserId = userId;
            Status = status;
        }
    }
}
