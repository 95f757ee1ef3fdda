/*
 * Modal dialog with three currency tabs (gold, crystals, talls) and four fixed package buttons.
 * InitializeDialog builds the tabs and selects the one for the opening type. UpdateView is then
 * called with the package list, where null means the data is not ready: the buttons are hidden
 * behind a loading indicator, and for gold a once-per-second poll checks the payment service for
 * an initialization error. A non-null list fills the buttons in order and removes the indicator.
 * Clicks from any button are forwarded through this dialog's own OnPaymentButtonClickEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Transport.Messages.Responses.Payments;

public class PaymentsDialog : BaseModalDialogWithCloseButton<EPaymentDialogType>
{
	private GameObject _loadingIndicator;
	private bool _waitForErrorCoroutinePresent;

	[SerializeField]
	protected TabPanel TabsPanel;
	[SerializeField]
	protected Transform DialogContent;
	[SerializeField]
	protected PaymentDialogButton PaymentDialogButton1;
	[SerializeField]
	protected PaymentDialogButton PaymentDialogButton2;
	[SerializeField]
	protected PaymentDialogButton PaymentDialogButton3;
	[SerializeField]
	protected PaymentDialogButton PaymentDialogButton4;

	protected override void Awake()
	{
		base.Awake();

		// Subscribed once here. The buttons keep this handler across UpdateView calls, since their
		// Init only rebinds the inner click listener.
		PaymentDialogButton1.OnPaymentButtonClickEvent += FirePaymentButtonClickEvent;
		PaymentDialogButton2.OnPaymentButtonClickEvent += FirePaymentButtonClickEvent;
		PaymentDialogButton3.OnPaymentButtonClickEvent += FirePaymentButtonClickEvent;
		PaymentDialogButton4.OnPaymentButtonClickEvent += FirePaymentButtonClickEvent;
	}

	/// <summary>
	/// Forwards subscriptions straight to the tab panel, so listeners receive its selection changes
	/// without this class relaying them.
	/// </summary>
	public event OnTabSelected OnTabSelected
	{
		add { TabsPanel.OnTabSelected += value; }
		remove { TabsPanel.OnTabSelected -= value; }
	}

	public event OnPaymentButtonClick OnPaymentButtonClickEvent;

	/// <summary>
	/// Must match the tab order built in InitializeDialog: gold 0, crystals 1, talls 2. Any other
	/// value throws.
	/// </summary>
	private int GetTabIndexByDialogType(EPaymentDialogType paymentDialogType)
	{
		switch (paymentDialogType)
		{
			case EPaymentDialogType.DIALOG_TYPE_GOLD:
				return 0;
			case EPaymentDialogType.DIALOG_TYPE_CRYSTALS:
				return 1;
			case EPaymentDialogType.DIALOG_TYPE_TALLS:
				return 2;
			default: throw new ArgumentOutOfRangeException(paymentDialogType.ToString());
		}
	}

	public EPaymentDialogType SelectedDialogType
	{
		// Works because each tab's Id is the enum's int value, set when the tabs are built.
		get { return (EPaymentDialogType)TabsPanel.SelectedItem.Id; }
		set { TabsPanel.SelectedItemIndex = GetTabIndexByDialogType(value); }
	}

	private void SetButtonVisability(bool value)
	{
		PaymentDialogButton1.gameObject.SetActive(value);
		PaymentDialogButton2.gameObject.SetActive(value);
		PaymentDialogButton3.gameObject.SetActive(value);
		PaymentDialogButton4.gameObject.SetActive(value);
	}

	private void WaitView()
	{
		SetButtonVisability(false);

		// Created only once, so repeated null updates reuse the existing indicator.
		if (_loadingIndicator == null)
		{
			_loadingIndicator = Instantiate(VisualPrefabsHolder.Instance.SmallLoadingIndicator);
			_loadingIndicator.transform.SetParent(DialogContent, false);
		}
	}

    public void UpdateView(EPaymentDialogType dialogType, IList<PaymentDialogButtonMessage> buttons)
	{
		if(buttons == null)
		{
			WaitView();

			// The flag keeps a single polling loop alive. It is cleared only when an error is
			// shown, so later null updates start no second loop while one runs.
			if (!_waitForErrorCoroutinePresent && dialogType == EPaymentDialogType.DIALOG_TYPE_GOLD)
			{
				_waitForErrorCoroutinePresent = true;
				StartCoroutine(WaitForPaymentSystemError());
			}

			return;
		}

		// The index is 1-based to match the button names. Entries past the fourth are left unused,
		// since the switch yields null for them.
		for (int index = 1, count = buttons.Count; index <= count; index++)
		{
            var button = buttons[index-1];
			PaymentDialogButton dialogButton = null;

			switch (index)
			{
				case 1:
					dialogButton = PaymentDialogButton1;
					break;
				case 2:
					dialogButton = PaymentDialogButton2;
					break;
				case 3:
					dialogButton = PaymentDialogButton3;
					break;
				case 4:
					dialogButton = PaymentDialogButton4;
					break;
			}

			if (dialogButton != null)
				dialogButton.Init(dialogType, button);
		}

		DestroyLoadingIndicator();
		// Only the buttons that received a package in this update are made visible.
		PaymentDialogButton1.gameObject.SetActive(buttons.Count > 0);
		PaymentDialogButton2.gameObject.SetActive(buttons.Count > 1);
		PaymentDialogButton3.gameObject.SetActive(buttons.Count > 2);
		PaymentDialogButton4.gameObject.SetActive(buttons.Count > 3);
	}

	private void DestroyLoadingIndicator()
	{
		if(_loadingIndicator != null)
		{
			GameObject.Destroy(_loadingIndicator);
			_loadingIndicator = null;
		}
	}

    private IEnumerator WaitForPaymentSystemError()
    {
        // Polls once per second. If the gold tab is selected and the service reports an error key,
        // the indicator is removed, the error is shown and the loop ends. Otherwise, including
        // while another tab is open, a new coroutine is started to check again.
        yield return new WaitForSeconds(1);

		if (SelectedDialogType == EPaymentDialogType.DIALOG_TYPE_GOLD)
		{
			var paymentService = DependencyContainer.GetContainer().Resolve<IPaymentService>();
			var errorKey = paymentService.InitializePaymentSystemError;

			if (errorKey != null)
			{
				DestroyLoadingIndicator();
				DialogFactory.ShowErrorMessageBox(errorKey);
				_waitForErrorCoroutinePresent = false;
                yield break;
			}
		}

        StartCoroutine(WaitForPaymentSystemError());
    }

	protected override void InitializeDialog(EPaymentDialogType dialogParams)
	{
		IList<TabView> tabs = new List<TabView>();
		tabs.Add(new TabView((int)EPaymentDialogType.DIALOG_TYPE_GOLD, "gui.payment_dialog.tabs.gold", 
                    AtlasUtils.GetPaymentDialogTabImage(EPaymentDialogType.DIALOG_TYPE_GOLD)));
		tabs.Add(new TabView((int)EPaymentDialogType.DIALOG_TYPE_CRYSTALS, "gui.payment_dialog.tabs.crystal", 
                    AtlasUtils.GetPaymentDialogTabImage(EPaymentDialogType.DIALOG_TYPE_CRYSTALS)));
		tabs.Add(new TabView((int)EPaymentDialogType.DIALOG_TYPE_TALLS, "gui.payment_dialog.tabs.tall", 
                    AtlasUtils.GetPaymentDialogTabImage(EPaymentDialogType.DIALOG_TYPE_TALLS)));

		TabsPanel.SetTabs(tabs, selectedItemIndex: GetTabIndexByDialogType(dialogParams));
	}

	protected override bool IsAutoCloseDialog()
	{
		return false;
	}

	protected virtual void FirePaymentButtonClickEvent(EPaymentDialogType paymentdialogtype, int buttonid)
	{
		var handler = OnPaymentButtonClickEvent;
		if (handler != null) handler(paymentdialogtype, buttonid);
	}
}
