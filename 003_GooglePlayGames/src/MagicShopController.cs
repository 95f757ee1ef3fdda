/*
 * Opens the magic shop window: one MagicShopPanelContentResolver inside the trade window prefab on
 * the shop canvas, with content panels rebuilt after every open.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicShopController : BaseStaticPanelContentWindowController<object>
{
    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        // A new resolver is created on each call, so no resolver state is shared between built
        // lists.
        return new List<IPanelContentResolver<object>>() { new MagicShopPanelContentResolver() };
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
