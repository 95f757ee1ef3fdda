/*
 * Holds what ContextQuickButtonHintDialog needs to open: the hint response, the window it was
 * opened from, an optional price and an optional tab id. Values are stored as given and exposed
 * only through read-only properties.
 */
using System;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Hints;

public class ContextQuickButtonHintDialogParams {
    private readonly ContextQuickButtonHintResponseMessage _message;

    private readonly EThingContextWindow _contextWindow;

    private readonly UserCashMessage _price;

    private readonly Int32? _tabId;

    public ContextQuickButtonHintDialogParams(ContextQuickButtonHintResponseMessage message, EThingContextWindow contextWindow, UserCashMessage price, Int32? tabId) {
        this._message = message;
        this._contextWindow = contextWindow;
        // May be null; the dialog then shows no learn-magic cost panel.
        this._price = price;
        this._tabId = tabId;
    }

    public ContextQuickButtonHintResponseMessage Message {
        get {
            return this._message;
        }
    }

    public EThingContextWindow ContextWindow {
        get {
            return this._contextWindow;
        }
    }

    public UserCashMessage Price {
        get {
            return this._price;
        }
    }

    public Int32? TabId {
        get {
            return this._tabId;
        }
    }
}
