/// <summary>
/// Событие клика на кнопку на диалоге хинта
/// </summary>
public class HintDialogButtonClickEvent
{
    public int Id { get; set; }
    public EThingActionType ButtonId { get; set; }
    public EHintContextWindow ContextWindow { get; set; }
    public int? TabId { get; set; }
    public EThingSubType Subtype { get; set; }
    public int? Quantity { get; set; }
    public int CanUse { get; set; }
    public ICloseable Dialog { get; set; }

    /// <summary>
    /// The parameter order differs from the property order: id comes fourth, after tabId.
    /// Positional callers must follow this signature. TabId and Quantity stay nullable, and CanUse
    /// is stored as a plain int.
    /// </summary>
    public HintDialogButtonClickEvent(EThingActionType buttonId, EHintContextWindow contextWindow, int? tabId, int id
        , EThingSubType subType, int? quantity, int canUse, ICloseable dialog)
    {
        CanUse = canUse;
        Id = id;
        ButtonId = buttonId;
        ContextWindow = contextWindow;
        TabId = tabId;
        Subtype = subType;
        Quantity = quantity;
        Dialog = dialog;
    }
}
