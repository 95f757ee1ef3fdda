/// <summary>
/// How the player pays for a payment dialog button bought through the server.
/// </summary>
public enum EPaymentType
{
    PhoneNumber = 1
}
