/*
 * Connects the game to the Android store through OpenIAB. It initializes billing, keeps store
 * prices in the payment dialog model, starts gold purchases and passes each purchase to the game
 * server before consuming it in the store. Initialization runs as a chain of callbacks: billing
 * support leads to an inventory query, the query refreshes prices and sends a server request to
 * consume pending purchases, and the server's answer raises the initialized event. A purchase
 * likewise goes from the store callback to a server request, and the store consume is issued only
 * when the server reports success. _purchasedSkuConsumedByServer records whether unconsumed
 * purchases may remain, and it decides whether the next initialization queries the inventory
 * again.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using GameAnalyticsSDK;
using Transport.Messages.Responses.Payments.Playmarket;
using UnityDI;
using UnityEngine;

public class MobilePaymentService : IDependent, IService, IMobilePaymentService
{
    /// <summary>
    /// Name of the scene object that carries OpenIABEventManager. InitializePaymentSystem reuses an
    /// existing object with this name, and DeinitializePaymentSystem destroys it.
    /// </summary>
    private const string paymentServiceGameObjectName = "OpenIABEventManager";
    /// <summary>
    /// A store SKU is this prefix plus a button id. For example, button 2 gives sku_gold_button_2,
    /// and RefreshPrices strips the prefix to get the id back.
    /// </summary>
    private const string SKU_GOLD_TEMPLATE_ITEM = "sku_gold_button_";
    private const string SKU_GOLD_1_ITEM = "sku_gold_button_1";
    private const string SKU_GOLD_2_ITEM = "sku_gold_button_2";
    private const string SKU_GOLD_3_ITEM = "sku_gold_button_3";
    private const string SKU_GOLD_4_ITEM = "sku_gold_button_4";

    /// <summary>
    /// Codes compared with purchase states in OnQueryInventorySucceeded and with error codes in
    /// OnPurchaseFailed.
    /// </summary>
    private const int BILLING_RESPONSE_RESULT_OK = 0;
    private const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
    private const int BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE = 2;
    private const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;
    private const int BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4;
    private const int BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 5;
    private const int BILLING_RESPONSE_RESULT_ERROR = 6;
    private const int BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7;
    private const int BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8;

    public event StatusAction OnPaymentSystemInitializedEvent;
    public event PurchaseStatusAction OnPurchaseErrorEvent;

    /// <summary>
    /// Supplies price info to Purchase and receives refreshed prices. It is dereferenced without a
    /// null check in Purchase, RefreshPrices and OnBillingSupported.
    /// </summary>
    [Dependency]
    public IPaymentDialogModel PaymentDialogModel { private get; set; }

    private GameObject billingGameObject;
    /// <summary>
    /// Set when the store reports billing support and cleared on deinitialization. Bulk consume
    /// responses from the server trigger store consumes only while this is true.
    /// </summary>
    private bool _billingReady;
    /// <summary>
    /// Starts false, so the first billing-supported callback always queries the inventory. It
    /// becomes false again whenever a server or store consume fails or an item is reported as
    /// already owned.
    /// </summary>
    private bool _purchasedSkuConsumedByServer;
    /// <summary>
    /// Inventory kept from sending the bulk consume request until the server answers, so that
    /// purchases can be looked up by SKU.
    /// </summary>
    private OnePF.Inventory _inventoryForConsume;
    /// <summary>
    /// Purchase waiting for the server's answer to PlayMarketPurchaseRequest.
    /// </summary>
    private OnePF.Purchase _currentPurchase;

    /// <summary>
    /// The listeners for both consume responses are added on injection and removed in OnDestroy,
    /// independently of InitializePaymentSystem.
    /// </summary>
    public void OnInjected()
    {
        InternalOnInjected();
    }

    /// <summary>
    /// Network listeners are removed first, then the store connection and its event object are torn
    /// down.
    /// </summary>
    public void OnDestroy()
    {
        InternalOnDestroy();
        DeinitializePaymentSystem();
    }

    /// <summary>
    /// The result is not returned; it arrives later through OnPaymentSystemInitializedEvent or the
    /// store callbacks.
    /// </summary>
    public void InitializePaymentSystem()
    {
        // create listeners
        billingGameObject = GameObject.Find(paymentServiceGameObjectName)
                            ?? new GameObject(paymentServiceGameObjectName, typeof (OpenIABEventManager));

        // Handlers are attached before OpenIAB.init so that callbacks raised after init reach this
        // service.
        subscribeOpenIABEventManagerEvents();
        
        MapStoreSku();

        // Only the Google store is available and preferred, and signature verification is skipped.
        // Inventory checks time out after 20 s and store discovery after 10 s.
        var options = new OnePF.Options
                      {
                          checkInventoryTimeoutMs = 20000,
                          discoveryTimeoutMs = 10000,
                          verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP,
                          availableStoreNames = GetAvailableStoreNames(),
                          prefferedStoreNames = GetAvailableStoreNames(),
                          storeSearchStrategy = OnePF.SearchStrategy.INSTALLER_THEN_BEST_FIT
                      };

        OnePF.OpenIAB.init(options);
    }

    /// <summary>
    /// Builds the SKU from the button id, so 4 gives sku_gold_button_4. The analytics start event
    /// is sent right after the request, before the store reports any result. It is sent only when
    /// the model has price info with a USD cent amount.
    /// </summary>
    public void Purchase(int buttonId)
    {
        OnePF.OpenIAB.purchaseProduct(SKU_GOLD_TEMPLATE_ITEM + buttonId, string.Empty);
        var info = PaymentDialogModel.GetPriceInfo(buttonId);
        if (info != null)
        {
            if (info.PriceInUsdCentsForAnalytics != null)
            {
                GameAnalytics.NewBusinessEvent("USD", (int)info.PriceInUsdCentsForAnalytics, "purchaseStart", info.Sku, string.Empty);
            }
        }
    }

    /// <summary>
    /// Drops every event subscriber, so callers must subscribe again after a later
    /// InitializePaymentSystem. It then unbinds the store service and destroys the event object.
    /// </summary>
    public void DeinitializePaymentSystem()
    {
        _billingReady = false;
        OnPaymentSystemInitializedEvent = null;
        OnPurchaseErrorEvent = null;
        unsubscribeOpenIABEventManagerEvents();
        OnePF.OpenIAB.unbindService();

        if (billingGameObject != null)
        {
            UnityEngine.Object.Destroy(billingGameObject);
            billingGameObject = null;
        }
    }

    private void subscribeOpenIABEventManagerEvents()
    {
        OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceeded;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
    }

    private void unsubscribeOpenIABEventManagerEvents()
    {
        OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
        OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
    }

    /// <summary>
    /// Keeps only SKUs whose text left after removing the prefix parses as an integer. For example,
    /// sku_gold_button_3 gives 3, and a SKU with a non-numeric remainder is skipped. The map from
    /// id to price is then handed to the payment dialog model.
    /// </summary>
    private void RefreshPrices(OnePF.Inventory inventory)
    {
        IDictionary<int,StorePriceInfo> priceInfoMap = new Dictionary<int, StorePriceInfo>();

        foreach (OnePF.SkuDetails details in inventory.GetAllAvailableSkus())
        {
            string idPlusPrefix = details.Sku.Replace(SKU_GOLD_TEMPLATE_ITEM, String.Empty);
            int id;
            if (int.TryParse(idPlusPrefix, out id))
            {
                priceInfoMap.Add(id, new StorePriceInfo(details.Sku, details.PriceValue, details.CurrencyCode));
            }
        }

        PaymentDialogModel.UpdatePrices(priceInfoMap);
    }

    /// <summary>
    /// The delegate is copied to a local before the null check, so the call cannot hit a subscriber
    /// list that was cleared in between.
    /// </summary>
    protected virtual void FirePaymentSystemInitializedEvent(bool success, string message)
    {
        StatusAction action = OnPaymentSystemInitializedEvent;
        if (action != null) action(success, message);
    }

    protected virtual void FirePurchaseErrorEvent(EPurchaseStatus status, int errorCode, string message)
    {
        PurchaseStatusAction action = OnPurchaseErrorEvent;
        if (action != null) action(status, errorCode, message);
    }

    private void InternalOnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.PLAY_MARKET_CONSUME_PURCHASES_RESPONSE, OnPlaymarketConsumePurchasesResponse);
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.STORE_CONSUME_PURCHASE_RESPONSE, OnPlaymarketConsumePurchaseResponse);
    }

    private void InternalOnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.PLAY_MARKET_CONSUME_PURCHASES_RESPONSE, OnPlaymarketConsumePurchasesResponse);
        NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.STORE_CONSUME_PURCHASE_RESPONSE, OnPlaymarketConsumePurchaseResponse);
    }

    /// <summary>
    /// Handles the server's answer to the bulk consume request sent from OnQueryInventorySucceeded.
    /// The consume step is skipped when no inventory is pending, but the initialized event fires
    /// with success in every case.
    /// </summary>
    private void OnPlaymarketConsumePurchasesResponse(object msg)
    {
        if (_inventoryForConsume != null)
        {
            var consumeResponse = (ConsumePurchasesResponseMessage) msg;
            // result stays true when the response is null or billing is not ready. In that case
            // nothing is consumed and the flag is set to true.
            bool result = true;
            if (consumeResponse != null && _billingReady)
            {
                // вызываем стандартный consume только для тех покупок, которые сервер сам смог сконсумить
                // для остальных будет ошибка PRODUCT_NOT_CONSUMATED и попап с сообщением 
                // а покупка будет обратно становиться доступной только после прохождения проверки на Play Маркете
                foreach (ConsumePurchaseResponseMessage consume in consumeResponse.Items)
                {
                    if (consume.Result)
                    {
                        // Finds the store purchase by the SKU the server reported, in the
                        // inventory saved when the request was sent.
                        var purchase = _inventoryForConsume.GetPurchase(consume.Sku);
                        OnePF.OpenIAB.consumeProduct(purchase);
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            _purchasedSkuConsumedByServer = result;
            if (!result)
            {
                DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.consumed_old_purchases_error");
            }
            // Clearing the inventory makes any later duplicate response skip the consume step.
            _inventoryForConsume = null;
        }
        FirePaymentSystemInitializedEvent(true, string.Empty);
    }

    /// <summary>
    /// Handles the server's answer for a single purchase. Responses that arrive with no purchase
    /// pending are ignored.
    /// </summary>
    private void OnPlaymarketConsumePurchaseResponse(object msg)
    {
        if (_currentPurchase != null)
        {
            var consumeResponse = (ConsumePurchaseResponseMessage) msg;
            if (consumeResponse.Result)
            {
                OnePF.OpenIAB.consumeProduct(_currentPurchase);
            }
            else
            {
                // The purchase stays unconsumed in the store. The next initialization will query
                // the inventory and retry it through the bulk consume path.
                _purchasedSkuConsumedByServer = false;
            }
            _currentPurchase = null;
        }
    }

    #region Systems callback

    /// <summary>
    /// Queries the four gold SKUs when unconsumed purchases may exist or prices are not loaded yet.
    /// Otherwise initialization completes at once.
    /// </summary>
    private void OnBillingSupported()
    {
        _billingReady = true;
        if (!_purchasedSkuConsumedByServer || !PaymentDialogModel.IsPriceUpdated())
        {
            OnePF.OpenIAB.queryInventory(new[]
            {
                SKU_GOLD_1_ITEM,
                SKU_GOLD_2_ITEM,
                SKU_GOLD_3_ITEM,
                SKU_GOLD_4_ITEM
            });
        }
        else
        {
            FirePaymentSystemInitializedEvent(true, string.Empty);
        }
    }

    private void OnBillingNotSupported(string obj)
    {
		FirePaymentSystemInitializedEvent(false, obj);
    }

    private void OnQueryInventorySucceeded(OnePF.Inventory inventory)
    {
        // Collects purchases whose state equals 0, the OK constant. Only these are sent to the
        // server to be consumed.
        IList<OnePF.Purchase> goods = new List<OnePF.Purchase>();

        RefreshPrices(inventory);

        foreach (OnePF.Purchase purchase in inventory.GetAllPurchases())
        {
            if (purchase.PurchaseState == BILLING_RESPONSE_RESULT_OK)
            {
                goods.Add(purchase);
            }
        }

        // With nothing pending, the flag is set to true and initialization succeeds at once.
        // Otherwise the initialized event waits for the server's bulk consume response.
        if (goods.Count > 0)
        {
            _inventoryForConsume = inventory;
            NetworkConnection.Instance.SendRequest(new PlayMarketConsumePurchasesRequest(goods));
        }
        else
        {
            _purchasedSkuConsumedByServer = true;
            FirePaymentSystemInitializedEvent(true, string.Empty);
        }
    }

    private void OnQueryInventoryFailed(string message)
    {
        FirePaymentSystemInitializedEvent(false, message);
    }

    /// <summary>
    /// The store has completed the purchase. It is kept until the server answers and is consumed in
    /// OnPlaymarketConsumePurchaseResponse.
    /// </summary>
    private void OnPurchaseSucceeded(OnePF.Purchase purchase)
    {
        _currentPurchase = purchase;
        NetworkConnection.Instance.SendRequest(new PlayMarketPurchaseRequest(purchase));
    }

    /// <summary>
    /// Codes not listed here, such as 0 or 8, raise no error event.
    /// </summary>
    private void OnPurchaseFailed(int errorCode, string message)
    {
        switch (errorCode)
        {
            case BILLING_RESPONSE_RESULT_USER_CANCELED:
                FirePurchaseErrorEvent(EPurchaseStatus.PURCHASE_CANCELED, errorCode, message);
                break;
            case BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE:
            case BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE:
            case BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE:
            case BILLING_RESPONSE_RESULT_DEVELOPER_ERROR:
            case BILLING_RESPONSE_RESULT_ERROR:
                FirePurchaseErrorEvent(EPurchaseStatus.PURCHASE_ERROR, errorCode, message);
                break;
            // Clearing the flag makes the next billing-supported callback query the inventory and
            // consume the purchase that is already owned.
            case BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED:
                _purchasedSkuConsumedByServer = false;
                FirePurchaseErrorEvent(EPurchaseStatus.PRODUCT_NOT_CONSUMATED, errorCode,
                                       ResourceStrings.GetString("messages.errors.paymentsystem.present_non_finished_transaction"));
                break;
        }
    }

    private void OnConsumePurchaseSucceeded(OnePF.Purchase obj)
    {}

    /// <summary>
    /// Marks consumption as incomplete, so the next initialization queries the inventory again.
    /// </summary>
    private void OnConsumePurchaseFailed(string obj)
    {
        Debug.LogError("Error on consume purchase: " + obj);
        _purchasedSkuConsumedByServer = false;
    }

    #endregion

    #region STORE_CONFIG

    /// <summary>
    /// Used for both the available and the preferred store lists in the OpenIAB options.
    /// </summary>
    private string[] GetAvailableStoreNames()
    {
        return new[]
        {
            OnePF.OpenIAB_Android.STORE_GOOGLE
        };
    }

    private void MapStoreSku()
    {}

    #endregion
}
