/*
 * Coordinates payment dialogs. After injection it registers network listeners and starts the
 * external store, then raises OnPaymentTypeInitialized for each dialog type as its data becomes
 * ready. Talls and crystals become ready when the server's dialog list arrives. Gold becomes ready
 * either when the store reports a successful initialization or when the dialog list arrives and
 * the store already reports itself initialized, so subscribers can receive gold more than once.
 * Gold purchases go to the external store and all other types to a server request, while payment
 * notifications show a success box with the amount or an error box.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Responses.Payments;
using Transport.Messages.Responses.Payments.Playmarket;
using UnityDI;
using UnityEngine;
using UnityEngine.Purchasing;
using Object = UnityEngine.Object;

public class PaymentService : IDependent, IPaymentService
{
	/// <summary>
	/// Holds the error text from a failed store initialization. It stays null until a failure is
	/// reported, is not cleared by a later success, and is read through
	/// InitializePaymentSystemError.
	/// </summary>
	private volatile string _initializePaymentSystemError;

	public PaymentService()
    {
    }

	[Dependency]
	public IPaymentDialogModel PaymentDialogModel { private get; set; }

	[Dependency]
	public IExternalStore ExternalStore { private get; set; }

	public event Action<EPaymentDialogType> OnPaymentTypeInitialized;

	public void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener(344, OnPaymentNotificationResponse);
		NetworkConnection.Instance.AddMessageListener(426, OnPaymentDialogsResponse);
		NetworkConnection.Instance.AddMessageListener(424, OnConsumeResponse);
		// The handler is attached before Initialize so that a store reporting its result
		// synchronously, during Initialize itself, is not missed.
		ExternalStore.OnInitialize += ExternalStoreOnInitialize;
		ExternalStore.Initialize();
	}

	private void OnConsumeResponse(object msg)
	{
		var response = (ConsumePurchaseResponseMessage) msg;
		// Only a successful server result confirms the SKU with the store; a failed result leaves
		// the purchase unconfirmed.
		if (response.Result)
		{
			ExternalStore.ConsumeByExternalStore(response.Sku);
		}
	}

	/// <summary>
	/// Requests the dialog list for the PLAY_MARKET client type, whose reply arrives later in
	/// OnPaymentDialogsResponse. It also has the store resend any purchases that are still awaiting
	/// confirmation.
	/// </summary>
	public void MakeOnline() 
	{
		NetworkConnection.Instance.SendRequest(new PaymentDialogsRequest(EPaymentClientType.PLAY_MARKET));
		ExternalStore.HandleNonConsummatedProducts();
	}

	public IList<PaymentDialogButtonMessage> GetButtons(EPaymentDialogType dialogType)
	{
		return PaymentDialogModel.GetPaymentDialogButtons(dialogType);
	}

	public void Purchase(EPaymentDialogType dialogType, int buttonId)
	{
		// Every type other than gold is paid through a server request; gold is handed to the
		// external store with the same button id.
		if (dialogType != EPaymentDialogType.DIALOG_TYPE_GOLD) 
		{
			NetworkConnection.Instance.SendRequest(new PayByPaymentDialogRequest(dialogType, buttonId));
		} 
		else 
		{
			ExternalStore.Purchase(buttonId);
		}
	}

	private void ExternalStoreOnInitialize(bool success, string errorMessage)
	{
		if (success)
		{
			// Prices are pushed into the model before the gold event fires, so handlers of that
			// event read store prices.
			PaymentDialogModel.UpdatePrices(ExternalStore.GetPrices());
			FirePaymentTypeInitialized(EPaymentDialogType.DIALOG_TYPE_GOLD);
		}
		else
		{
			// A failure only records the message and raises no event. Gold then becomes ready only
			// if OnPaymentDialogsResponse later finds the store initialized.
			_initializePaymentSystemError = errorMessage;
		}
	}

	private void OnPaymentDialogsResponse(object msg)
	{
		var response = (PaymentDialogsResponseMessage) msg;
		PaymentDialogModel.Update(response);
		FirePaymentTypeInitialized(EPaymentDialogType.DIALOG_TYPE_TALLS);
		FirePaymentTypeInitialized(EPaymentDialogType.DIALOG_TYPE_CRYSTALS);
		if (ExternalStore.IsInitialized())
		{
			FirePaymentTypeInitialized(EPaymentDialogType.DIALOG_TYPE_GOLD);
		}
	}

	/// <summary>
	/// Maps the three dialog types to their currencies; any other value throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private ECurrencyType GetCurrencyTypeByPaymentDialogType(EPaymentDialogType dialogType)
	{
		switch (dialogType)
		{
			case EPaymentDialogType.DIALOG_TYPE_TALLS:
				return ECurrencyType.Talls;
			case EPaymentDialogType.DIALOG_TYPE_GOLD:
				return ECurrencyType.Gold;
			case EPaymentDialogType.DIALOG_TYPE_CRYSTALS:
				return ECurrencyType.Artcrystal;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	private void OnPaymentNotificationResponse(object msg) 
	{
		var response = (QuickPaymentNotificationResponseMessage) msg;
		if (response.Result.Success)
		{
			// The sandbox finalize text is used only when Sandbox equals true.
			MessageBoxWithHeader messageBox = DialogFactory.ShowMessageBoxWithHeader("messages.paymentsystem.success.caption",
                AtlasUtils.GetDialogHeader(EDialogHeaderType.GoldHeader), null,
				"messages.paymentsystem.success.message",
			    response.Sandbox == true ? "messages.paymentsystem.success.finalizetext_sandbox" : "messages.paymentsystem.success.finalizetext");
			DialogPrice dialogPrice = ((GameObject)Object.Instantiate(VisualPrefabsHolder.Instance.BigDialogPrice)).GetComponent<DialogPrice>();
			// The server's dialog type is cast to the enum and mapped to a currency, and the
			// amount is cast to int and shown inside the message box.
			ECurrencyType currencyType = GetCurrencyTypeByPaymentDialogType((EPaymentDialogType) response.PaymentDialogType);
			dialogPrice.Initialize(currencyType, (int) response.Amount, true);
			messageBox.AddToContent(dialogPrice.transform);
		} 
		else 
		{
			DialogFactory.ShowErrorMessageBox(response.Result.Message);
		}
	}

	private void FirePaymentTypeInitialized(EPaymentDialogType obj)
	{
		// Copying the delegate to a local before the null check keeps an unsubscribe between the
		// check and the call from leaving it null.
		Action<EPaymentDialogType> onPaymentTypeInitialized = OnPaymentTypeInitialized;
		if (onPaymentTypeInitialized != null)
		{
			onPaymentTypeInitialized(obj);
		}
	}

    public string InitializePaymentSystemError
    {
        get { return _initializePaymentSystemError; }
    }
}
