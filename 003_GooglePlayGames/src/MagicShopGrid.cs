
/// <summary>
/// Grid specialised to magic shop entries, adding nothing to the base grid.
/// </summary>
public class MagicShopGrid : Grid<ShopMagicContentResponseItemDTO>
{

}
