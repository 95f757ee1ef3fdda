/*
 * Asks for a system price under code 0x01B8, sending the price key together with the list of ids.
 * The caller's list is stored as given, not copied.
 */
using System.Collections.Generic;
using Transport.Messages.Common.List;

/// <summary>
/// 0x01B8
/// </summary>
public class SystemPriceWithListRequest : BaseRequest
{
	private readonly int _priceKey;
	private readonly List<int> _ids;

	public SystemPriceWithListRequest(EPriceKey priceKey, List<int> ids) : base(0x01B8)
	{
		_ids = ids;
		_priceKey = (int)priceKey;
	}
	public override object GenerateMessage()
	{
		var message = new KeyListIntMessage(_priceKey)
		{
			Value = _ids
		};
		return message;
	}
}
