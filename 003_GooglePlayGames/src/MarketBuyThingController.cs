/*
 * Opens the market purchase window: a single MarketPanelContentResolver in the trade window prefab
 * on the shop canvas, rebuilt after each open. MarketOwnOffersController reuses all of this and
 * swaps only the resolver.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarketBuyThingController : BaseStaticPanelContentWindowController<object> {
    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        return new List<IPanelContentResolver<object>>() {
            new MarketPanelContentResolver()
        };
    }

    protected override BasePanelContentWindow BuildWindow()
    {
        return Object.Instantiate(VisualPrefabsHolder.Instance.TradePanelContentWindowPrefab).GetComponent<BasePanelContentWindow>();
    }

    protected override bool NeedRebuildContentPanelsAfterOpen
    {
        get
        {
            return true;
        }
    }

    protected override ECanvasType CanvasType
    {
        get { return ECanvasType.Shop; }
    }
}
