/*
 * Describes one button of a payment dialog: a required id and amount, and an optional bonus,
 * prices and flags.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Payments
{
	[ProtoContract]
	public class PaymentDialogButtonMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int ButtonId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public int Amount { get; set; }

		/// <summary>
		/// Members 3 to 8 are nullable or a string, so each is sent only when set; Popular and
		/// Action can therefore be true, false or absent.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public int? Bonus { get; set; }

		[ProtoMember(4, IsRequired = false)]
		public int? Price { get; set; }

		[ProtoMember(5, IsRequired = false)]
		public bool? Popular { get; set; }

		[ProtoMember(6, IsRequired = false)]
		public bool? Action { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public string StrPrice { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public int? PriceInUSDCentsForAnalytics { get; set; }

        public PaymentDialogButtonMessage()
        { }

		/// <summary>
		/// Sets the id and amount and leaves every optional member null.
		/// </summary>
		public PaymentDialogButtonMessage(int buttonId, int amount)
		{
			ButtonId = buttonId;
			Amount = amount;
		}
	}
}
