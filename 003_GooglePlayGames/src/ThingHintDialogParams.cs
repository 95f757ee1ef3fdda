/*
 * Immutable bundle for ThingHintDialog that adds the general thing description and the optional
 * held quantity to the base context, window, price and tab.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public class ThingHintDialogParams : ThingHintDialogParamsBase
{
	private readonly GeneralThingInfoDescription _description;
	private readonly int? _currentQuantity;

	public ThingHintDialogParams(GeneralThingInfoDescription description, object contextMessage, EThingContextWindow contextWindow,
		UserCashMessage price, int? currentQuantity, int? tabId) : base(contextMessage, contextWindow, price, tabId)
	{
		_description = description;
		_currentQuantity = currentQuantity;
	}

	/// <summary>
	/// A null value makes the dialog cap sell and box quantities at 1.
	/// </summary>
	public int? CurrentQuantity
	{
		get { return _currentQuantity; }
	}

	public GeneralThingInfoDescription Description
	{
		get { return _description; }
	}
}
