/*
 * Handles gold purchases by asking the server for a payment URL and opening it, with no store
 * setup of its own. Initialize fills price slots 1 to 4 with empty entries and reports success to
 * OnInitialize subscribers synchronously, before it returns. IsInitialized therefore always
 * returns true, and the consumption hooks do nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using Transport.Messages.Common;
using Transport.Messages.Requests.Payments;
using UnityEngine;

public class InterkassaExternalStore : IExternalStore
{
	private readonly IDictionary<int, StorePriceInfo> _prices = new Dictionary<int, StorePriceInfo>();

	public InterkassaExternalStore()
    {
    }

	public event System.Action<bool, string> OnInitialize;

	public void Initialize()
	{
		// Button ids 1 through 4 get StorePriceInfo entries with all-null fields, so GetPrices has
		// a key for each gold button even without real store prices.
		for (var i = 1; i <= 4; i++)
		{
			_prices[i] = new StorePriceInfo(null, null, null);
		}
		FireOnInitialize(true, null);
	}

	public bool IsInitialized()
	{
		return true;
	}

	public IDictionary<int, StorePriceInfo> GetPrices()
    {
        return _prices;
    }

	public void Purchase(int buttonId)
	{
		var context = new ResponseCallbackContext(new short[] { 343 });
		var request = new BuyGoldByIntegratorsGetIntegratorURLRequest(EPaymentClientType.PLAY_MARKET, buttonId);
		// The callback casts the reply to BooleanStringMessage. On success its Message text is
		// opened as a URL; otherwise the same text is shown as an error notification.
		NetworkConnection.Instance.SendRequest(context, request, (short) 343, buttonId, msg =>
			{
				var response = (BooleanStringMessage) msg;
				if (response.Success)
				{
					Application.OpenURL(response.Message);
				}
				else
				{
					AirMessageScript.ShowErrorNotification(response.Message);
				}
			});
		Debug.Log("Send purchase request to interkassa");
	}

	public void HandleNonConsummatedProducts()
	{
		
	}

	public void ConsumeByExternalStore(string sku)
	{
		
	}

	protected virtual void FireOnInitialize(bool success, string errorMessage)
	{
		var handler = OnInitialize;
		if (handler != null)
		{
			handler(success, errorMessage);
		}
	}
}
