/*
 * Combat response listing button updates. Each UpdateButtonMessage has a required id and refresh
 * type, followed by thirteen optional members. The constructor leaves those optional members null,
 * and they are written only when set. The root holds just the repeated Buttons field, which starts
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.User.Wear;

namespace Transport.Messages.Responses.Combat.Buttons
{
    [ProtoContract]
    public class UpdateButtonsResponseMessage
    {
        [ProtoMember(1)]
        public List<UpdateButtonMessage> Buttons { get; set; } = new List<UpdateButtonMessage>();
    }

    #region Subclasses

    [ProtoContract]
    public class UpdateButtonMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int RefreshType { get; set; }

        /// <summary>
        /// Every nullable member below is left out of the stream while null, so a receiver sees
        /// absence rather than zero for any value the sender did not fill.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? Phase { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public int? Target { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public int? TargetCondition { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public int? StaminaCost { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public int? ExpowerCost { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public int? Count { get; set; }

        [ProtoMember(9, IsRequired = false)]
        public int? Recharge { get; set; }

        [ProtoMember(10, IsRequired = false)]
        public bool? CanActivate { get; set; }

        [ProtoMember(11, IsRequired = false)]
        public int? Turn { get; set; }

        [ProtoMember(12, IsRequired = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// A null string is not written, so DisableCause is absent unless it is assigned.
        /// </summary>
        [ProtoMember(13, IsRequired = false)]
        public string DisableCause { get; set; }

        [ProtoMember(14, IsRequired = false)]
        public int? Unity3DcombatIconAtlasId { get; set; }

        [ProtoMember(15, IsRequired = false)]
        public int? Unity3DDescriptionId { get; set; }

        public UpdateButtonMessage() {}

        /// <summary>
        /// Sets only fields 1 and 2; a button built this way and sent with nothing else set carries
        /// just those two.
        /// </summary>
        public UpdateButtonMessage(int id, int refreshType)
        {
            Id = id;
            RefreshType = refreshType;
        }
    }

    #endregion Subclasses
}
