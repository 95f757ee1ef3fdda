/*
 * Returns several payment dialogs in one list, which is empty until it is filled.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Payments
{
	[ProtoContract]
	public class PaymentDialogsResponseMessage
	{
		[ProtoMember(1)]
		public List<PaymentDialogMessage> Items { get; set; } = new List<PaymentDialogMessage>();
	}
}
