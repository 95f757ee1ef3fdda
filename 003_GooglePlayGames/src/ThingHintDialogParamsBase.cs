/*
 * Read-only holder passed to thing hint dialogs with the context message, the window the hint was
 * opened from and an optional price.
 */
using System;
using Transport.Messages.Common.User;

public class ThingHintDialogParamsBase {

    private readonly Object _contextMessage;

    private readonly EThingContextWindow _contextWindow;

    private readonly UserCashMessage _price;

    

    public ThingHintDialogParamsBase(Object contextMessage, EThingContextWindow contextWindow, UserCashMessage price, Int32? tabId) {
        this._contextMessage = contextMessage;
        this._contextWindow = contextWindow;
        this._price = price;
    }

    /// <summary>
    /// Typed as object, so a dialog must cast it to the message type it expects.
    /// </summary>
    public object ContextMessage {
        get {
            return this._contextMessage;
        }
    }

    public EThingContextWindow ContextWindow {
        get {
            return this._contextWindow;
        }
    }

    public UserCashMessage Price {
        get {
            return _price;
        }
    }
}
