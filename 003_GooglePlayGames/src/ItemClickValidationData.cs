/// <summary>
/// A grid item click offered to Grid.ItemClickValidationEvent listeners; any may clear IsValid to
/// refuse it.
/// </summary>
public class ItemClickValidationData<T>
{
    private readonly IItemRenderer<T> _itemRenderer;

    public ItemClickValidationData(IItemRenderer<T> itemRenderer)
    {
        _itemRenderer = itemRenderer;
        IsValid = true;
    }

    public IItemRenderer<T> ItemRenderer { get { return _itemRenderer; } }

    public bool IsValid { get; set; }
}
