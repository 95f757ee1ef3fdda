
/// <summary>
/// Grid content panel for inventory things that supplies no content filter and returns null as the
/// empty-content message in every case.
/// </summary>
public class InventoryPanelContent : BaseGridContentPanel<InventoryThingTabContentDto>
{
    #region Properties
    protected override BaseFilter<InventoryThingTabContentDto> ContentFilter { get { return null; } }
    #endregion

    #region Protected methods
    protected override string GetEmptyContentString(bool contentFiltered)
    {
        return null;
    }
    #endregion
}
