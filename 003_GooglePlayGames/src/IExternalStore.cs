/*
 * Wraps an app store. Initialize and IsInitialized track setup, and OnInitialize passes a bool and
 * a string. Prices are keyed by the same int button id that Purchase takes, and products are
 * consumed by SKU.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;


public interface IExternalStore {
	void Initialize();
	bool IsInitialized();
	IDictionary<int, StorePriceInfo> GetPrices();
	void Purchase(int buttonId);
	void HandleNonConsummatedProducts();
	void ConsumeByExternalStore(string sku);
	event Action<bool, string> OnInitialize;
}
