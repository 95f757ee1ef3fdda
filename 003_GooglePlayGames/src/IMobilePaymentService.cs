/// <summary>
/// Interface for mobile payment service.
/// </summary>
public interface IMobilePaymentService : IService {
    /// <summary>
    /// Occurs when payment system initialized.
    /// </summary>
    event StatusAction OnPaymentSystemInitializedEvent;

    /// <summary>
    /// Occurs when purchase error event.
    /// </summary>
    event PurchaseStatusAction OnPurchaseErrorEvent;

    /// <summary>
    /// Initializes the payment system.
    /// </summary>
    void InitializePaymentSystem();

    /// <summary>
    /// Purchase the item bound to the specified button.
    /// </summary>
    /// <param name="buttonId">Button identifier.</param>
    void Purchase(int buttonId);

    /// <summary>
    /// Deinitializes the payment system.
    /// </summary>
    void DeinitializePaymentSystem();
}
