
/// <summary>
/// Magic shop grid panel with no content filter and a fixed resource key for its empty state.
/// </summary>
public class MagicShopPanelContent : BaseGridContentPanel<ShopMagicContentResponseItemDTO>
{
    protected override BaseFilter<ShopMagicContentResponseItemDTO> ContentFilter { get { return null; } }

    protected override string GetEmptyContentString(bool contentFiltered)
    {
        return "messages.shop.emptypanelcontent.magic_shop";
    }
}
