/*
 * Notifies about a quick payment with a result message, the dialog type, the amount and an
 * optional sandbox flag.
 */
using ProtoBuf;
using Transport.Messages.Common;

namespace Transport.Messages.Responses.Payments
{
	[ProtoContract]
	public class QuickPaymentNotificationResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public BooleanStringMessage Result { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public int PaymentDialogType { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public float Amount { get; set; }

		/// <summary>
		/// Sandbox is a nullable flag, so it can be true, false or left out, and the constructor
		/// leaves it null.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public bool? Sandbox { get; set; }

        public QuickPaymentNotificationResponseMessage()
        {}

		public QuickPaymentNotificationResponseMessage(BooleanStringMessage result, int paymentDialogType, float amount)
		{
			Result = result;
			PaymentDialogType = paymentDialogType;
			Amount = amount;
		}
	}
}
