/*
 * Opens the ordinary shop: one ShopPanelContentResolver in the trade window prefab on the shop
 * canvas, with content panels rebuilt after each open.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopController : BaseStaticPanelContentWindowController<object> {
    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        // A new resolver is created per call, so each built list gets its own hint context.
        return new List<IPanelContentResolver<object>>() { new ShopPanelContentResolver() };
    }

    protected override BasePanelContentWindow BuildWindow()
    {
        return Object.Instantiate(VisualPrefabsHolder.Instance.TradePanelContentWindowPrefab).GetComponent<BasePanelContentWindow>();
    }

    protected override bool NeedRebuildContentPanelsAfterOpen
    {
        get { return true; }
    }

    protected override ECanvasType CanvasType
    {
        get { return ECanvasType.Shop; }
    }
}
