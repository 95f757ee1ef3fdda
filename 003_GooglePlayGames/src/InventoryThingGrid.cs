/// <summary>
/// Grid of inventory thing entries, adding nothing to the base grid.
/// </summary>
public class InventoryThingGrid : Grid<InventoryThingTabContentDto>
{
    
}
