/*
 * Hint dialog action: id, action, subtype, usage and an optional quantity.
 */
using UnityEngine;


public delegate void OnHintDialogButtonClick(int id, EThingActionType buttonId, EThingSubType subType, int canUse, int? quantity);
