/*
 * Opens the modal dialog for choosing things to put on the market. The controller creates the
 * HintResolverContext while building its resolver list and passes it into
 * SellOnMarketSelectThingsDialogPanelContentResolver. The controller therefore owns the context
 * and destroys it in CloseWindow before the base closes the window.
 */
using System;
using System.Collections.Generic;
using UnityDI;
using UnityEngine;

public class MarketSellThingController : BaseStaticPanelContentWindowController<object>
{
    private HintResolverContext _hintResolverContext;

    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        _hintResolverContext = new HintResolverContext(EThingContextWindow.WINDOW_PUT_ON_MARKET);
        
        return new List<IPanelContentResolver<object>>() {
            new SellOnMarketSelectThingsDialogPanelContentResolver(_hintResolverContext)
        };
    }

    protected override BasePanelContentWindow BuildWindow()
    {
        return UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.ThingGridDialogPanelContentWindowPrefab).GetComponent<BasePanelContentWindow>();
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
        get { return ECanvasType.ModalWindow; }
    }
    
    protected override void CloseWindow()
    {
        // The null check and reset make a repeated close skip the destroy, while the base close
        // still runs.
        if (_hintResolverContext != null)
        {
            _hintResolverContext.OnDestroy();
            _hintResolverContext = null;
        }
        
        base.CloseWindow();
    }
}
