/*
 * Called with a hint dialog after it is created.
 */
using UnityEngine;


public delegate void OnCreateHintDialog(IDialog dialog);
