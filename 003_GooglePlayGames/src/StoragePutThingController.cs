/*
 * Opens the modal dialog for choosing things to put into storage. The HintResolverContext is
 * created while the resolver list is built and handed to the resolver. This controller owns the
 * context and destroys it in CloseWindow before calling the base.
 */
using System;
using System.Collections.Generic;
using UnityDI;
using UnityEngine;

public class StoragePutThingController : BaseStaticPanelContentWindowController<object>
{
    private HintResolverContext _hintResolverContext;

    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList()
    {
        _hintResolverContext = new HintResolverContext(EThingContextWindow.WINDOW_PUT_THINGS_IN_BOX);
        
        return new List<IPanelContentResolver<object>>() {
            new StoragePutSelectThingsDialogPanelContentResolver(_hintResolverContext)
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
        // Once the context is cleared, a repeated close skips the destroy, while the base close
        // still runs every time.
        if (_hintResolverContext != null)
        {
            _hintResolverContext.OnDestroy();
            _hintResolverContext = null;
        }
        
        base.CloseWindow();
    }
}
