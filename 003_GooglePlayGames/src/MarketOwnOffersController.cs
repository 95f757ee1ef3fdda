/*
 * Same market window as MarketBuyThingController, but showing the player's own offers through
 * MarketOwnOffersPanelContentResolver.
 */
using System.Collections.Generic;

public class MarketOwnOffersController : MarketBuyThingController {
    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        return new List<IPanelContentResolver<object>>() {
            new MarketOwnOffersPanelContentResolver()
        };
    }
}
