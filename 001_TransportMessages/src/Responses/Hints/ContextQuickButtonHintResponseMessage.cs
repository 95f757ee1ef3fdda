/*
 * Describes a quick-button hint. It has six required values, among them two integer mask fields
 * and a nested effect description, and eleven optional ones covering rank, probability, costs,
 * recharge and class requirements. The constructor fills only the required members. Each optional
 * nullable member stays null and is left off the wire until assigned, so a reader can tell a value
 * that was not sent from a zero. Tags 1 to 17 identify the fields on the wire and must keep their
 * numbers for both sides to agree.
 */
using ProtoBuf;

using Transport.Messages.Common.Descriptions.Effects;

namespace Transport.Messages.Responses.Hints
{
    [ProtoContract]
    public class ContextQuickButtonHintResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int HintType { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int Id { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public int Phase { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public int CanUseMask { get; set; }
        [ProtoMember(5, IsRequired = true)]
        public int ActionsMask { get; set; }
        /// <summary>
        /// Required reference; the constructor stores its argument as given, so passing null leaves
        /// this member null.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public ActionEffectDescriptionMessage ActionEffectMessage { get; set; }
        [ProtoMember(7, IsRequired = false)]
        public int? SubId { get; set; }
        [ProtoMember(8, IsRequired = false)]
        public int? Side { get; set; }
        [ProtoMember(9, IsRequired = false)]
        public int? AddRank { get; set; }
        [ProtoMember(10, IsRequired = false)]
        public int? Probability { get; set; }
        [ProtoMember(11, IsRequired = false)]
        public int? Manacost { get; set; }
        [ProtoMember(12, IsRequired = false)]
        public int? Staminacost { get; set; }
        [ProtoMember(13, IsRequired = false)]
        public int? Expowercost { get; set; }
        [ProtoMember(14, IsRequired = false)]
        public int? Recharge { get; set; }
        [ProtoMember(15, IsRequired = false)]
        public bool? CanCastByMovementPoints { get; set; }
        [ProtoMember(16, IsRequired = false)]
        public int? RequiredClass { get; set; }
        [ProtoMember(17, IsRequired = false)]
        public int? RequiredMinClassLevel { get; set; }

        public ContextQuickButtonHintResponseMessage()
        {
        }

        public ContextQuickButtonHintResponseMessage(int hintType, int id, int phase, int canUseMask, 
            int actionsMask, ActionEffectDescriptionMessage actionEffectMessage)
        {
            HintType = hintType;
            Id = id;
            Phase = phase;
            CanUseMask = canUseMask;
            ActionsMask = actionsMask;
            ActionEffectMessage = actionEffectMessage;
        }

        
    }
}
