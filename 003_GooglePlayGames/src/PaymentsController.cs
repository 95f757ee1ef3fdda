/*
 * Connects the shop UI, the mobile payment service and server messages about payments. OnInjected
 * subscribes to three server message types and, when a TopPanelView resolves, to its request to
 * open the wallet. OnDestroy undoes these subscriptions and shuts down the payment service.
 * Opening the wallet subscribes to the service's init and error events, shows at most one
 * PaymentsDialog and starts service initialization. Closing it unsubscribes and deinitializes the
 * service. Gold buttons buy through the mobile service and other tabs send a server request.
 * Server replies about shortfalls or completed payments become message boxes.
 */
using System;
using Assets.Scripts.Services.MobilePaymentService;
using GameAnalyticsSDK;
using Transport.Messages.Common.Single;

using UnityDI;

using UnityEngine;

public class PaymentsController : IDependent, IController
{
	// текущий диалог платежей, содержит список действующих кнопок
	PaymentsDialog _currentPaymentsDialog = null;

	/// <summary>
	/// Set by the dependency container before OnInjected runs. Outside code can only write these
	/// properties.
	/// </summary>
	[Dependency]
	public IMobilePaymentService MobilePaymentService { private get; set; }
	[Dependency]
	public IPaymentDialogModel PaymentDialogModel { private get; set; }
	
	/// <summary>
	/// реализация IDependent для класса контроллера сразу после инжекции
	/// </summary>
	public void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.INSUFFICIENT_CASH_RESPONSE, OnInsufficientCashResponse);
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.PAYMENT_NOTIFICATION_RESPONSE, OnPaymentNotificationResponse);
		NetworkConnection.Instance.AddMessageListener((int)EServerCmd.ANALYTIC_SUCCESS_PAY, OnAnalyticSuccessPay);
		try {
			// Resolve throws ContainerException when no TopPanelView is registered. The exception
			// is swallowed, so the controller still runs and _topPanelView stays null, which
			// OnDestroy checks.
			_topPanelView = DependencyContainer.GetContainer().Resolve<TopPanelView>();
			_topPanelView.OnInvokePaymentDialogEvent += OnInvokePaymentDialog;
		}catch(ContainerException) { }
	}
	
	TopPanelView _topPanelView;
	
	/// <summary>
	/// реализация IDependent для класса контроллера перед его удалением из зависимостей
	/// </summary>
	public void OnDestroy()
	{
		// закрываем систему оплаты ...на всякий случай
		MobilePaymentService.DeinitializePaymentSystem();
		if(_topPanelView != null) {
			_topPanelView.OnInvokePaymentDialogEvent -= OnInvokePaymentDialog;
		}
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.PAYMENT_NOTIFICATION_RESPONSE, OnPaymentNotificationResponse);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.INSUFFICIENT_CASH_RESPONSE, OnInsufficientCashResponse);
		NetworkConnection.Instance.RemoveMessageListener((int)EServerCmd.ANALYTIC_SUCCESS_PAY, OnAnalyticSuccessPay);
	}
	
	/// <summary>
	/// когда сервер сообщает об успешной покупке - отправляем данные о покупке в аналитику
	/// </summary>
	private void OnAnalyticSuccessPay(object msg)
	{
		var message = (SingleIntMessage)msg;
		// The message carries one int used as the key for GetPriceInfo. Zero means nothing is
		// tracked.
		if (message.Value != 0) {
			StorePriceInfo priceInfo = PaymentDialogModel.GetPriceInfo(message.Value);
			if (priceInfo != null) {
				AppsFlyerAnalytics.Instance.TrackPurchase(priceInfo.CurrencyCode, priceInfo.PriceValue);
				// The business event is sent only when a USD cents price is known.
				if (priceInfo.PriceInUsdCentsForAnalytics != null)
					GameAnalytics.NewBusinessEvent("USD", priceInfo.PriceInUsdCentsForAnalytics.Value, "purchaseMade", priceInfo.Sku, "");
			}
			// The PlayerPrefs flag makes this design event fire once per device's stored
			// preferences.
			if (!PlayerPrefs.HasKey("uniquePayingUser"))
			{
				PlayerPrefs.SetInt("uniquePayingUser", 1);
				GameAnalytics.NewDesignEvent("uniquePayingUser");
			}
		}
	}
	
	/// <summary>
	/// событие от магазинчика, послало команду создать пейментдиалог, по комменту поняли с какой вкладкой создавать диалог
	/// </summary>
	/// <param name="type"></param>
	void OnInvokePaymentDialog(ECurrencyType type)
	{
		// подписываемся на событии мобильной системы оплат
		MobilePaymentService.OnPaymentSystemInitializedEvent += OnPaymentSystemInitialized;
		MobilePaymentService.OnPurchaseErrorEvent += OnPurchaseErrorInPaymentSystem;
		// создаем диалог
		var selectedDialogType = EPaymentDialogType.DIALOG_TYPE_GOLD;
		// Talls and Artcrystal open their own tabs. Any other currency falls back to the gold tab.
		switch (type)
		{
			case ECurrencyType.Talls:
			selectedDialogType = EPaymentDialogType.DIALOG_TYPE_TALLS;
			break;
			case ECurrencyType.Artcrystal:
			selectedDialogType = EPaymentDialogType.DIALOG_TYPE_CRYSTALS;
			break;
		}
		if (selectedDialogType == EPaymentDialogType.DIALOG_TYPE_GOLD) {
			GameAnalytics.NewDesignEvent("openPurchaseWindow:anthill");
    }

		CreatePaymentDialog(selectedDialogType);
	}

	private void CreatePaymentDialog(EPaymentDialogType dialogType)
	{
		// While a dialog is open, a new request does not create a second one or restart
		// initialization.
		if (_currentPaymentsDialog == null)
		{
			_currentPaymentsDialog = DialogFactory.GetPaymentsDialog();
			_currentPaymentsDialog.CloseButtonClicked += OnClosePaymentDialog;
			// Each tab switch reloads that tab's buttons, using the tab view id as the dialog
			// type.
			_currentPaymentsDialog.OnTabSelected += view => _currentPaymentsDialog.UpdateView((EPaymentDialogType) view.Id, PaymentDialogModel.GetPaymentDialogButtons((EPaymentDialogType) view.Id));
			_currentPaymentsDialog.OnPaymentButtonClickEvent += OnPaymentButtonClickEvent;
			_currentPaymentsDialog.ShowDialog(dialogType, ECanvasType.ModalWindow);
			// стартуем асинхронную инициализацию системы оплаты mobile
			MobilePaymentService.InitializePaymentSystem();
		}
	}
	
	/// <summary>
	/// при ошибках оплаты покупок в системе оплаты
	/// </summary>
	/// <param name="status"></param>
	/// <param name="errorCode"></param>
	/// <param name="message"></param>
	void OnPurchaseErrorInPaymentSystem(EPurchaseStatus status, int errorCode, string message)
	{
		// A cancel is ignored silently. Any status not listed throws.
		switch (status)
		{
			case EPurchaseStatus.PURCHASE_CANCELED:
				break;
			case EPurchaseStatus.PURCHASE_ERROR:
				// Server errors use a parameterized text key. A not-consumed product shows the raw
				// text and code instead.
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.parameterized_server_error", message + "(" + errorCode + ")");
				break;
			case EPurchaseStatus.PRODUCT_NOT_CONSUMATED:
				DialogFactory.ShowErrorMessageBox(message + "(" + errorCode + ")");
				break;
			default:
				throw new ArgumentOutOfRangeException("status");
		}
	}

	/// <summary>
	/// при закрытии диалога - делаем очистку
	/// </summary>
	void OnClosePaymentDialog()
	{
		// The null check lets a repeated close only repeat the unsubscribe and deinitialize steps.
		if (_currentPaymentsDialog != null)
		{
			_currentPaymentsDialog.Close();
			_currentPaymentsDialog = null;
		}
		MobilePaymentService.OnPurchaseErrorEvent -= OnPurchaseErrorInPaymentSystem;
		MobilePaymentService.OnPaymentSystemInitializedEvent -= OnPaymentSystemInitialized;
		MobilePaymentService.DeinitializePaymentSystem();
	}

	/// <summary>
	/// при (не)успешной инициализации мобильной платежной системы
	/// </summary>
	/// <param name="success"></param>
	/// <param name="message"></param>
	void OnPaymentSystemInitialized(bool success, string message)
	{
		if (success)
		{
			// Only the gold tab depends on the store. Its buttons are refreshed once
			// initialization succeeds, if that tab is showing.
			if (_currentPaymentsDialog != null && _currentPaymentsDialog.SelectedDialogType == EPaymentDialogType.DIALOG_TYPE_GOLD) {
				_currentPaymentsDialog.UpdateView(EPaymentDialogType.DIALOG_TYPE_GOLD, PaymentDialogModel.GetPaymentDialogButtons(EPaymentDialogType.DIALOG_TYPE_GOLD));
			}
		}
		else
		{
			DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.initialize_payment_system_error", message);
		}
	}

	/// <summary>
	/// при нажатии кнопок покупки
	/// </summary>
	/// <param name="paymentDialogType"></param>
	/// <param name="buttonId"></param>
	void OnPaymentButtonClickEvent(EPaymentDialogType paymentDialogType, int buttonId)
	{
		// перенаправляем запрос на покупку сосответствующей системе покупок
		if (paymentDialogType != EPaymentDialogType.DIALOG_TYPE_GOLD)
		{
			// Non-gold tabs are paid on the server, identified by tab type and button id. Gold
			// goes to the store.
			NetworkConnection.Instance.SendRequest(new PayByPaymentDialogRequest(paymentDialogType, buttonId));
		}
		else
		{
			MobilePaymentService.Purchase(buttonId);
		}
	}

	/// <summary>
	/// при ошибках оплаты 1)звезды 2)кристалы 3)денег
	/// </summary>
	/// <param name="msg"></param>
	void OnInsufficientCashResponse(object msg)
	{
		var message = (Transport.Messages.Responses.Payments.InsufficientCashResponseMessage)msg;
		// The first switch picks the text key. An unknown currency throws before any box is shown.
		var currencyType = (ECurrencyType)message.Currency;

		string messageText;
		switch (currencyType)
		{
			case ECurrencyType.Talls:
				messageText = "messages.paymentsystem.insufficient_cash.messages.talls";
				break;
			case ECurrencyType.Gold:
				messageText = "messages.paymentsystem.insufficient_cash.messages.gold";
				break;
			case ECurrencyType.Warrior:
				messageText = "messages.paymentsystem.insufficient_cash.messages.warrior";
				break;
			case ECurrencyType.Relict:
				messageText = "messages.paymentsystem.insufficient_cash.messages.relict";
				break;
			case ECurrencyType.Trophy:
				messageText = "messages.paymentsystem.insufficient_cash.messages.trophy";
				break;
			case ECurrencyType.Artcrystal:
				messageText = "messages.paymentsystem.insufficient_cash.messages.artcrystal";
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}

		// Currencies that can be bought (Talls, Gold, Artcrystal) get a confirm box offering the
		// wallet. Warrior, Relict and Trophy get a plain information box. The missing amount goes
		// along with the text key in both cases.
		switch (currencyType)
		{
			case ECurrencyType.Talls:
			case ECurrencyType.Gold:
			case ECurrencyType.Artcrystal:
				DialogFactory.ShowConfirmMessageBox("messages.paymentsystem.insufficient_cash.caption", AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.PAYMENT),
					result =>
					{
						if (result == EMessageBoxResult.MB_OK)
						{
							EPaymentDialogType nextDialogType;

							// On OK the currency maps to a tab. For example, an Artcrystal
							// shortfall with no dialog open calls
							// CreatePaymentDialog(DIALOG_TYPE_CRYSTALS). An open dialog is
							// switched to that tab instead.
							switch (currencyType)
							{
								case ECurrencyType.Talls:
									nextDialogType = EPaymentDialogType.DIALOG_TYPE_TALLS;
									break;
								case ECurrencyType.Gold:
									nextDialogType = EPaymentDialogType.DIALOG_TYPE_GOLD;
									break;
								case ECurrencyType.Artcrystal:
									nextDialogType = EPaymentDialogType.DIALOG_TYPE_CRYSTALS;
									break;
								default:
									throw new ArgumentOutOfRangeException();
							}
							// открываем или переключаем диалог кошелька на вкладку с соответствующим типом оплаты
							if (_currentPaymentsDialog != null)
							{
								_currentPaymentsDialog.SelectedDialogType = nextDialogType;
							}
							else
							{
								CreatePaymentDialog(nextDialogType);
							}
						}
					}, messageText, message.InsufficientCash);
				break;
			case ECurrencyType.Warrior:
			case ECurrencyType.Relict:
			case ECurrencyType.Trophy:
				DialogFactory.ShowMessageBox("messages.paymentsystem.insufficient_cash.caption", AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.PAYMENT),
					null, messageText, message.InsufficientCash);
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// конвертация
	/// </summary>
	/// <param name="dialogType"></param>
	ECurrencyType GetCurrencyTypeByPaymentDialogType(EPaymentDialogType dialogType)
	{
		// Inverse of the tab mapping in OnInvokePaymentDialog. Tab types other than these three
		// throw.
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

	/// <summary>
	/// при информировании об успешных покупках 1)звезд 2)кристалов 3)денег
	/// </summary>
	/// <param name="msg"></param>
	void OnPaymentNotificationResponse(object msg)
	{
		var message = (Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage)msg;
		if (message.Result.Success)
		{
			var mwh = DialogFactory.ShowMessageBoxWithHeader("messages.paymentsystem.success.caption",
				AtlasUtils.GetDialogHeader(EDialogHeaderType.GoldHeader), null,
				"messages.paymentsystem.success.message", "messages.paymentsystem.success.finalizetext");
			// The price prefab is instantiated and filled with the paid amount cast to int. It is
			// then placed in the success box's content.
			var price = ((GameObject)UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.BigDialogPrice)).GetComponent<DialogPrice>();
			var currencyType = GetCurrencyTypeByPaymentDialogType((EPaymentDialogType)message.PaymentDialogType);
			price.Initialize(currencyType, (int)message.Amount, true);
			mwh.AddToContent(price.transform);
		}
		else
		{
			DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.parameterized_server_error", message.Result.Message);
		}
	}
}
