/*
 * Tradeable thing: adds an id, a price, thing info and a notification-icon flag to a tab item.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;


public interface IThingTradeItem : ITabContentItem {
	int Id { get; }
	UserCashMessage Price { get; }
	GeneralThingInfoMessage ThingInfo { get; }
	bool ShowNotificationIcon { get; }
}
