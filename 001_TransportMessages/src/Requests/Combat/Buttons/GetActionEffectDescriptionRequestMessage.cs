/*
 * Request for the description of a button's effect on a target, keyed by button type, button id
 * and target id. All three are required.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Buttons
{
	[ProtoContract]
	public class GetActionEffectDescriptionRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 ButtonType { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 ButtonId { get; set; }

		/// <summary>
		/// A negative target id is still written as a ten-byte varint rather than being rejected.
		/// </summary>
		[ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 TargetId { get; set; }

		public GetActionEffectDescriptionRequestMessage() { }
		public GetActionEffectDescriptionRequestMessage(Int32 buttonType, Int32 buttonId, Int32 targetId)
		{
			ButtonType = buttonType;
			ButtonId = buttonId;
			TargetId = targetId;
		}
	}
}
