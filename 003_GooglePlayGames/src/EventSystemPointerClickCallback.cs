/*
 * Forwards EventSystem pointer clicks on this object to OnClick subscribers. FireClickEvent is
 * virtual, so a subclass can change what a click raises.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemPointerClickCallback : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public event Action<PointerEventData> OnClick;

	public void OnPointerClick(PointerEventData eventData)
	{
		FireClickEvent(eventData);
	}

	protected virtual void FireClickEvent(PointerEventData eventData)
	{
		// Copied to a local so a handler removed between the null check and the call cannot leave
		// a null delegate.
		Action<PointerEventData> onClick = this.OnClick;
		if (onClick != null)
		{
			onClick(eventData);
		}
	}
}
