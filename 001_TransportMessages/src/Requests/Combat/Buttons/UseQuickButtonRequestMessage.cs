/*
 * Request to use a button in a given round, with an optional target and coordinates that are left
 * out of the stream while null.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Buttons
{
    [ProtoContract]
    public class UseQuickButtonRequestMessage 
    {
        [ProtoMember(1, IsRequired = true)]
        public int ButtonId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Round { get; set; }

        /// <summary>
        /// ZigZag encoding keeps negative targets small: -1 is written as varint 1 instead of
        /// taking ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.ZigZag)]
        public int? Target { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public int? X { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public int? Y { get; set; }

        public UseQuickButtonRequestMessage() {}

        /// <summary>
        /// Leaves Target, X and Y null, so only fields 1 and 2 are sent unless the others are set
        /// afterwards.
        /// </summary>
        public UseQuickButtonRequestMessage(int buttonId, int round)
        {
            ButtonId = buttonId;
            Round = round;
        }
    }
}
