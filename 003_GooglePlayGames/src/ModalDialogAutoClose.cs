/*
 * Overrides CloseWindow so that closing raises the WindowCloseEvent set in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class ModalDialogAutoClose : WindowAutoclose
{
	public UnityEvent WindowCloseEvent;

	protected override void CloseWindow()
	{
		WindowCloseEvent.Invoke();
	}
}
