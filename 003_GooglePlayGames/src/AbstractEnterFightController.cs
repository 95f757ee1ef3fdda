/*
 * Connects a fight-announcement view to the network connection. On injection it listens for
 * announce updates and join responses and for the view's create and select events; OnDestroy
 * removes the two network listeners. A created announcement is sent as the request the view
 * builds, and a selected one becomes a join request for its id. Updates either add a widget
 * through the view or remove one by id, and the join reply text is shown in a big helper panel.
 */
using Transport.Messages.Common;
using Transport.Messages.Responses.Locations.Arena;
using UnityDI;
using UnityEngine;

public class AbstractEnterFightController: IController, IDependent
{
	[Dependency]
	public BaseEnterfightView EnterfightView { protected get; set; }

	public virtual void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.UPDATE_FIGHT_ANONCE, OnUpdateAnnounce);
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.FIGHT_JOIN_RESPONCE, OnJoinResponse);

		EnterfightView.AnnounceCreatedEvent += OnAnnounceCreated;
		EnterfightView.AnnounceSelectedEvent += OnAnnounceSelected;
	}

	private void OnAnnounceCreated(BaseRequest req)
	{
		NetworkConnection.Instance.SendRequest(req);
	}

    protected virtual void OnAnnounceSelected(int announceId)
    {
        NetworkConnection.Instance.SendRequest(new FightJoinRequest(announceId));
    }

    protected void OnUpdateAnnounce(object resp)
    {
        FightAnnounce announce = (FightAnnounce) resp;
        // Any update type other than ADD is treated as a removal of the announce with this id.
        if (announce.Type == FIGHT_ANNOUNCE_UPDATE_TYPE.ADD)
        {
            GameObject widget = EnterfightView.Add(announce);
	        // The view may return null for an announce it does not display, so the subclass hook
	        // only sees real widgets.
	        if (widget != null)
	        {
                WidgetAdded(widget);
	        }
        }
        else
        {
            //Remove
            EnterfightView.RemoveWidgetById(announce.Id);
        }
    }

    /// <summary>
    /// Empty hook for subclasses, called after each announce widget the view actually created.
    /// </summary>
    protected virtual void WidgetAdded(GameObject widget)
    {        
    }

	private void OnJoinResponse(object resp)
	{
		string joinText = ((TextMessage) resp).Value;
		HelperBase panel = DialogFactory.ShowHelperPanel(new HelperData(joinText, null), EHelperType.Big, false);
		// The panel is built without callbacks, so the added WindowAutoclose component is what
		// dismisses it.
		panel.gameObject.AddComponent<WindowAutoclose>();
	}

	public virtual void OnDestroy()
	{
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.UPDATE_FIGHT_ANONCE, OnUpdateAnnounce);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.FIGHT_JOIN_RESPONCE, OnJoinResponse);
	}
}
