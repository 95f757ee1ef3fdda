/*
 * Requests a payment through a dialog button by naming the client type, the dialog type and the
 * button that was chosen.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Payments
{
    [ProtoContract]
    public class PayByPaymentDialogRequestMessage
    {
        /// <summary>
        /// All three members are required integers and are written even when they are zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int PaymentClientType { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int PaymentDialogType { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int ButtonId { get; set; }

        public PayByPaymentDialogRequestMessage()
        { }

        public PayByPaymentDialogRequestMessage(int paymentClientType, int paymentDialogType, int buttonId)
        {
            PaymentClientType = paymentClientType;
            PaymentDialogType = paymentDialogType;
            ButtonId = buttonId;
        }
    }
}
