/*
 * Protobuf-net response contract for a thing. Its id, a CanUseMask and an ActionMask are required.
 * PrescriptionResultThingCanUse and a nested GeneralThingInfoParamsMessage of parameter deltas are
 * optional.
 */
using ProtoBuf;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

namespace Transport.Messages.Responses.Things.Thinginfo.Contextinfo
{
    [ProtoContract]
    public class ContextThingHintResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int ThingId
        {
            get; set;
        }

        /// <summary>
        /// Both masks are sent as plain ints, and this code gives no meaning to their bits. Because
        /// they are required, they are written even when zero.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int CanUseMask
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int ActionMask
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public int? PrescriptionResultThingCanUse
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public GeneralThingInfoParamsMessage ParamDeltas
        {
            get; set;
        }

        public ContextThingHintResponseMessage()
        {
        }

        public ContextThingHintResponseMessage(int thingId, int canUseMask, int actionMask)
        {
            ThingId = thingId;
            CanUseMask = canUseMask;
            ActionMask = actionMask;
        }

    }
}
