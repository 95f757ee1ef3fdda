
/// <summary>
/// Wraps each trade item in an adapter that exposes its level, preferable class mask and CanUse
/// flags, so the base thing filter can judge shop items.
/// </summary>
public class ShopThingFilterPanel : BaseThingFilterPanel<IThingTradeItem>
{
    public override bool IsItemValid(IThingTradeItem item)
    {
        return IsItemValid(new ThingFilterItemImpl(item));
    }

    private class ThingFilterItemImpl : IThingFilterItem
    {
        private readonly IThingTradeItem _message;

        public ThingFilterItemImpl(IThingTradeItem message)
        {
            _message = message;
        }

        public int? Level
        {
            get { return _message.ThingInfo.Level; }
        }

        public int? PreferableClassMask
        {
            get { return _message.ThingInfo.PreferableClassMask; }
        }

        public int CanUse
        {
            get { return _message.CanUse; }
        }
    }
}
