/*
 * Holds one shop or market entry for the grid. It is built either from a full server item or, as
 * an update mock, from a tab change that carries only id, use mask and quantity. Equality and
 * hashing use the id alone, so a mock equals the full entry with the same id.
 */
using System.Collections.Generic;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public class ShopTradeItemDto : AbstractTabContentItem, IThingTradeItem
{
    private readonly int _id;
    private readonly GeneralThingInfoMessage _thingInfo;
    private readonly UserCashMessage _price;
    private int _canUse;
    private int _quantity;
    private readonly bool _showNotificationIcon;

    public ShopTradeItemDto(ShopItemMessage message)
    {
        // Id is the ShopItemId when present and otherwise the thing's own id; for example, no
        // ShopItemId and ThingId 42 gives 42.
        _id = message.ShopItemId ?? message.ThingInfo.ThingId;
        _thingInfo = message.ThingInfo;
        _price = message.Price;
        _canUse = message.CanUse;
        // A missing quantity becomes -1.
        _quantity = message.Quantity ?? -1;
        // A missing icon value counts as 0, so only a positive value shows the icon.
        _showNotificationIcon = message.NotificationIcon.GetValueOrDefault() > 0;
    }

    /// <summary>
    /// ThingInfo and Price stay null in a mock, so code that reads them from a mock gets null.
    /// </summary>
    private ShopTradeItemDto(ChangesInTabMessage changesInTabMessage)
    {
        _id = changesInTabMessage.Id;
        _canUse = changesInTabMessage.CanUseMask;
        _quantity = changesInTabMessage.Quantity;
    }
    
    public int Id
    {
        get { return _id; }
    }

    public UserCashMessage Price
    {
        get { return _price; }
    }

    public GeneralThingInfoMessage ThingInfo
    {
        get { return _thingInfo; }
    }

    public bool ShowNotificationIcon
    {
        get { return _showNotificationIcon; }
    }

    public override int CanUse
    {
        get { return _canUse; }
        set { _canUse = value; }
    }

    public override int Quantity
    {
        get { return _quantity; }
        set { _quantity = value; }
    }

    public static ShopTradeItemDto CreateUpdateMock(ChangesInTabMessage changesInTabMessage)
    {
        return new ShopTradeItemDto(changesInTabMessage);
    }

    protected bool Equals(ShopTradeItemDto other)
    {
        return _id == other._id;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // An exact type match is required, so an instance of a subclass never equals a
        // ShopTradeItemDto.
        if (obj.GetType() != GetType()) return false;
        return Equals((ShopTradeItemDto) obj);
    }

    public override int GetHashCode()
    {
        return _id;
    }
}
