/*
 * Lists fight announces as widgets. Each added widget's EnterButton raises AnnounceSelectedEvent
 * with that announce's Id. Subclasses raise AnnounceCreatedEvent through FireAnnounceCreatedEvent,
 * and OnCreateButtonClick does nothing here so it can be overridden.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityEngine;
using UnityEngine.UI;

public class BaseEnterfightView : WidgetManager<BaseEnterfightWidget, FightAnnounce>, IEnterfightView
{
	public event AnnounceSelected AnnounceSelectedEvent;

	public event AnnounceCreated AnnounceCreatedEvent;

	public override GameObject Add(FightAnnounce data)
	{
		GameObject gameObject = base.Add(data);
		// The delegate captures this call's data, so each button reports its own announce Id.
		Unity3DHelper.FindInChild(gameObject, "EnterButton").GetComponent<Button>().onClick.AddListener(delegate
		{
			if (AnnounceSelectedEvent != null)
			{
				AnnounceSelectedEvent(data.Id);
			}
		});
		return gameObject;
	}

	public virtual void OnCreateButtonClick()
	{
	}

	protected void FireAnnounceCreatedEvent(BaseRequest req)
	{
		if (AnnounceCreatedEvent != null)
		{
			AnnounceCreatedEvent(req);
		}
	}
}
