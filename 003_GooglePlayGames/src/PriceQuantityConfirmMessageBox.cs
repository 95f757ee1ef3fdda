/*
 * Price confirmation with a quantity field. The shown price follows the entered quantity, and OK
 * is refused while the quantity is invalid.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class PriceQuantityConfirmMessageBox : BasePriceConfirmMessageBox<PriceQuantityConfirmMessageBoxParams>
{
	private ICash _cash;

	[SerializeField]
	protected IntegerInputField QuantityInputField;
	[SerializeField]
	protected InteractiveIcon ThingIcon;

	protected override void InitializeDialog(PriceQuantityConfirmMessageBoxParams dialogParams)
	{
		base.InitializeDialog(dialogParams);

		_cash = dialogParams.Cash;

		var needCashQuantityMultiply = dialogParams.NeedCashQuantityMultiply;
		// When NeedCashQuantityMultiply is set, each entered quantity reprices through
		// MultiplyQuantity on the base cash; otherwise the base cash is shown unchanged.
		QuantityInputField.OnValueChanged.AddListener(value
			=> UpdatePrice(needCashQuantityMultiply ? _cash.MultiplyQuantity(value) : _cash));
		QuantityInputField.Initialize("messages.shop.quantity", dialogParams.MinValue, dialogParams.MaxValue, dialogParams.InitialValue);
		
		ThingIcon.DisplayThing(dialogParams.ThingDescription, 0);
	}

	protected override void OnButtonClick(EMessageBoxResult result)
	{
		if (result == EMessageBoxResult.MB_OK)
		{
			// A null value means the input is not a valid quantity. The error is shown and the
			// dialog stays open, because the base handler is not called.
			if (GetValue() == null)
			{
				AirMessageScript.ShowErrorNotification("messages.errors.things.invalid_quantity");
				return;
			}
		}

		base.OnButtonClick(result);
	}

	public int? GetValue()
	{
		Assert.IsNotNull(QuantityInputField);
		return QuantityInputField.GetValue();
	}
}
