/*
 * Groups the buttons of one payment dialog under its dialog type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Payments
{
	[ProtoContract]
	public class PaymentDialogMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int DialogType { get; set; }

		[ProtoMember(2)]
		public List<PaymentDialogButtonMessage> Buttons { get; set; } = new List<PaymentDialogButtonMessage>();

        public PaymentDialogMessage()
        { }

		/// <summary>
		/// Buttons starts empty, and the caller adds PaymentDialogButtonMessage entries afterwards.
		/// </summary>
		public PaymentDialogMessage(int dialogType)
		{
			DialogType = dialogType;
		}
	}
}
