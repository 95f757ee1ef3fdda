/*
 * Result of using a quick button, carrying the round, button type and id, and a flag telling the
 * client whether to refresh indicators. All four fields are required.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat.Buttons
{
	[ProtoContract]
	public class UseButtonResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 RoundNum { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 QuickButtonType { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 ButtonId { get; set; }

		/// <summary>
		/// Because this is required, a false value is still written explicitly rather than being
		/// skipped as the default.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public Boolean RefreshIndicators { get; set; }

		public UseButtonResponseMessage()
		{
		}

		public UseButtonResponseMessage(Int32 roundNum, Int32 quickButtonType, Int32 buttonId, Boolean refreshIndicators)
		{
			RoundNum = roundNum;
			QuickButtonType = quickButtonType;
			ButtonId = buttonId;
			RefreshIndicators = refreshIndicators;
		}
	}
}
