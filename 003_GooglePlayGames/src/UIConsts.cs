public delegate void OnButtonCloseClickHandler();
public delegate void OnChestSelect(int index, DailyBonusChest chest);
public delegate void OnDescription<in T>(T description);
/// <summary>
/// The change kind is taken from ListWrapper&lt;T&gt;.EListChangeTypes.
/// </summary>
public delegate void OnListChanged<T>(T item, ListWrapper<T>.EListChangeTypes type);

/// <summary>
/// Payment system initialized action that invokes when payment system initialized.
/// </summary>
/// <param name="success">If set to <c>true</c> if success.</param>
/// <param name="message">Message.</param>
public delegate void PaymentSystemInitializedAction(bool success, string message, System.Collections.Generic.IDictionary<int, string> prices);

/// <summary>
/// Purchase status action. An event-like delegate to represent a callback used to receive status updates from the 
/// Purchase operation if any occurs.
/// </summary>
public delegate void PurchaseStatusAction(EPurchaseStatus status, int errorCode, string message);
