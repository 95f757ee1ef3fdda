/*
 * Opens the storage window for taking things out: one StorageGetThingContentResolver in the trade
 * window prefab on the shop canvas, rebuilt after each open.
 */
using System.Collections.Generic;
using UnityEngine;

public class StorageGetThingController : BaseStaticPanelContentWindowController<object>
{
    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        // A new resolver is created per call, each with its own hint context.
        return new List<IPanelContentResolver<object>>() { new StorageGetThingContentResolver() };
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
