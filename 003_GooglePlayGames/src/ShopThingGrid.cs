
/// <summary>
/// Grid specialised to tradeable things, adding nothing to the base grid.
/// </summary>
public class ShopThingGrid : Grid<IThingTradeItem>
{
}
