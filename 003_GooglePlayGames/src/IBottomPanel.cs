/*
 * Adds a typed bottom-panel button and returns the UnityEvent callers subscribe to.
 */
using UnityEngine;
using UnityEngine.Events;

public interface IBottomPanel
{
	UnityEvent AddButton(EBottomPanelButtonType type, Sprite image, string text, EObjectType objectType);
}
