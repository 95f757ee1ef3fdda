/*
 * Handles a hint dialog action with its thing, context window, tab, counts, callback context and
 * dialog.
 */
using UnityEngine;

public delegate void ThingHintDialogActionHandler(int id, int thingId, EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId, int canUse, int? quantity, ResponseCallbackContext callbackContext, IDialog dialog);
