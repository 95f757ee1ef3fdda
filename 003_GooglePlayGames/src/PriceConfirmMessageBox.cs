/*
 * Price confirmation message boxes and their parameters. PriceConfirmMessageBoxParams adds a cash
 * amount to the standard message box parameters. PriceQuantityConfirmMessageBoxParams further
 * carries the thing shown, the quantity limits and whether the price scales with quantity.
 * PriceConfirmMessageBox shows the given cash when initialized.
 * PriceConfirmMessageBoxRefreshByNetwork opens with its text hidden and OK disabled until
 * UpdateByPriceMessage delivers a price.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Responses.System;
using UnityEngine;
using UnityEngine.UI;

public class PriceConfirmMessageBoxParams : MessageBoxShowDialogParams
{
    private readonly ICash _cash;

	public PriceConfirmMessageBoxParams(string caption, Sprite icon, ButtonPressedHandler handler, ICash cash, string message, params object[] messageArgs) : 
        base(caption, icon, handler, message, messageArgs)
	{
        _cash = cash;
	}

    public ICash Cash
    {
        get { return _cash; }
    }
}

public class PriceQuantityConfirmMessageBoxParams : PriceConfirmMessageBoxParams
{
	private readonly bool _needCashQuantityMultiply;
	private readonly IGeneralThingInfoDescription _thingDescription;
	private readonly int _minValue;
	private readonly int? _maxValue;
	private readonly int _initialValue;

	/// <summary>
	/// Passes a null icon to the base; the quantity box displays ThingDescription through its own
	/// icon instead.
	/// </summary>
	public PriceQuantityConfirmMessageBoxParams(string caption, ButtonPressedHandler handler, 
        ICash cash, bool needCashQuantityMultiply, IGeneralThingInfoDescription thingDescription, 
        int minValue, int? maxValue, int initialValue, string message, params object[] messageArgs) 
        : base(caption, null, handler, cash, message, messageArgs)
	{
		_needCashQuantityMultiply = needCashQuantityMultiply;
		_thingDescription = thingDescription;
		_minValue = minValue;
		_maxValue = maxValue;
		_initialValue = initialValue;
	}

	public IGeneralThingInfoDescription ThingDescription
	{
		get { return _thingDescription; }
	}

	public int MinValue
	{
		get { return _minValue; }
	}

	public int? MaxValue
	{
		get { return _maxValue; }
	}

	public int InitialValue
	{
		get { return _initialValue; }
	}

	public bool NeedCashQuantityMultiply
	{
		get { return _needCashQuantityMultiply; }
	}
}

public class PriceConfirmMessageBox : BasePriceConfirmMessageBox<PriceConfirmMessageBoxParams>
{
	protected override void InitializeDialog(PriceConfirmMessageBoxParams dialogParams)
	{
		base.InitializeDialog(dialogParams);

        UpdatePrice(dialogParams.Cash);
	}
}

public class PriceConfirmMessageBoxRefreshByNetwork : BasePriceConfirmMessageBox<MessageBoxShowDialogParams>
{
	[SerializeField]
	protected GameObject LoadingIndicator;

	protected override void InitializeDialog(MessageBoxShowDialogParams dialogParams)
	{
		base.InitializeDialog(dialogParams);

		Unity3DHelper.SetActive(ContentText, false);
		// OK stays disabled until a price arrives, so the user cannot confirm a cost that has not
		// been shown.
		MbOkButton.interactable = false;
	}

	public void UpdateByPriceMessage(SystemPriceResponseMessage priceResponseMessage)
	{
		Destroy(LoadingIndicator);
		Unity3DHelper.SetActive(ContentText, true);
		MbOkButton.interactable = true;

		// Missing currency fields become 0. The argument order is talls, gold, crystal, warrior,
		// relict, trophy.
		var cashMessages = new Cash(
			priceResponseMessage.Talls.GetValueOrDefault(),
			priceResponseMessage.Gold.GetValueOrDefault(),
			priceResponseMessage.Crystal.GetValueOrDefault(),
			priceResponseMessage.Warrior.GetValueOrDefault(),
			priceResponseMessage.Relict.GetValueOrDefault(),
			priceResponseMessage.Trophy.GetValueOrDefault());

		UpdatePrice(cashMessages);
	}
}
