using Transport.Messages.Common.Single;

/// <summary>
/// 0x0146
/// </summary>
public class SystemPriceRequest : BaseRequest
{
	private readonly int _priceKey;

	/// <summary>
	/// Запрос системной цены за действие на кнопке контекстной панели
	/// </summary>
	/// <param name="priceKey">Ключ цены</param>
	public SystemPriceRequest(EPriceKey priceKey) : base(0x0146)
	{
		// The enum is stored as an int, so the message sends only the number.
		_priceKey = (int)priceKey;
	}
	public override object GenerateMessage() { return new SingleIntMessage(_priceKey); }
}
