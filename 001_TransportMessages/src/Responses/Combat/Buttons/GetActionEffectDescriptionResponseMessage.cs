/*
 * Response that echoes back the button type, button id and target id of the description request
 * and adds a nested effect description. Three optional per-school protection values are sent only
 * when the sender sets them.
 */
using System;
using ProtoBuf;
using Transport.Messages.Common.Descriptions.Effects;

namespace Transport.Messages.Responses.Combat.Buttons
{
	[ProtoContract]
	public class GetActionEffectDescriptionResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 ButtonType { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 ButtonId { get; set; }

		[ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 TargetId { get; set; }

		/// <summary>
		/// This is embedded as a length-delimited nested message under tag 4; the four-argument
		/// constructor is the only place here that sets it.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
        public ActionEffectDescriptionMessage ActionEffectMessage { get; set; }

        /// <summary>
        /// The protection values are not set by any constructor, so they stay null and are omitted
        /// unless assigned afterwards.
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public int? TargetBlackMagicProtection { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public int? TargetWhiteMagicProtection { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public int? TargetAstralMagicProtection { get; set; }

		public GetActionEffectDescriptionResponseMessage() { }
		public GetActionEffectDescriptionResponseMessage(Int32 buttonType, Int32 buttonId, Int32 targetId, ActionEffectDescriptionMessage actionEffectMessage)
		{
			ButtonType = buttonType;
			ButtonId = buttonId;
			TargetId = targetId;
			ActionEffectMessage = actionEffectMessage;
		}
	}
}
