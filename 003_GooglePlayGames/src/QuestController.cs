/*
 * Drives NPC quest conversations. Selecting an NPC face requests its detail info, and the reply
 * either starts a conversation or shows a description with the goal, counters and an optional
 * travel button. Dialog replies rewrite one shared QuestDialog, which is created on first use and
 * reused until it is closed. A reward reply closes that dialog and shows the award. Face selection
 * and the detail-info listener are set up only when the container can resolve INpcFaces.
 */
using System.Text;
using Transport.Messages.Requests.Quest;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Quest.Dialog;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Quest.Reward;
using UnityDI;
using UnityEngine;

public class QuestController : IController, IDependent
{
	private QuestDialog _questDialog;
	/// <summary>
	/// Starts true and is cleared when a forward request is sent, so further forward clicks are
	/// ignored until the next dialog reply sets it again.
	/// </summary>
	private bool _responseReceived = true;

	public QuestController()
    {
    }
    
    [Dependency]
	public IUserData UserData { get; set; }

	/// <summary>
	/// Unregisters the three network listeners added in OnInjected and RegisterFacesHandler.
	/// </summary>
	public void OnDestroy()
	{
		NetworkConnection.Instance.RemoveMessageListener(365, OnDetailInfoResponse);
		NetworkConnection.Instance.RemoveMessageListener(245, OnDialogResponse);
		NetworkConnection.Instance.RemoveMessageListener(431, OnRewardResponse);
	}
    
	private void OnRewardResponse(object msg)
	{
        var response = (QuestRewardResponseMessage) msg;
	    if (_questDialog != null)
	    {
	        _questDialog.Close();
	    }
		// The award dialog is shown for every reward reply, whether or not a quest dialog was
		// open.
		DialogFactory.ShowQuestAwardDialog(response);
	}

	public void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener(245, OnDialogResponse);
		NetworkConnection.Instance.AddMessageListener(431, OnRewardResponse);
		RegisterFacesHandler();
	}

	private void RegisterFacesHandler()
	{
		// If resolving INpcFaces throws ContainerException, the exception is swallowed and the
		// controller runs without face selection; the detail-info listener is then never added.
		try
		{
			var facesManager = DependencyContainer.GetContainer().Resolve<INpcFaces>();
			facesManager.NpcSelectedEvent += OnNpcSelected;
			NetworkConnection.Instance.AddMessageListener(365, OnDetailInfoResponse);
		}
		catch (ContainerException)
		{
			return;
		}
	}

	private void CloseQuestDialog()
	{
		// Closing and nulling together makes the next InitQuestDialog create and show a fresh
		// dialog.
		if (_questDialog != null)
		{
            _questDialog.Close();
            _questDialog = null;
        }
    }

	private void OnDialogResponse(object msg)
	{
		var message = (QuestDialogResponseMessage) msg;
		// Any dialog reply, even one that closes the dialog, re-enables forward clicks.
		_responseReceived = true;
		// A null NpcPhrase ends the conversation and closes the dialog.
		if (message.NpcPhrase != null)
		{
			NpcInfoResponseMessage npc = UserData.GetNpcInfo(message.NpcId);
			InitQuestDialog(npc.Name, "   "+message.NpcPhrase, npc.Avatar);
			if (message.Forwards.Count > 0)
			{
				// The callback captures this reply, so every click uses its NpcId and QuestId.
				// With no forwards, the dialog shows text only.
				_questDialog.SetForwards(message.Forwards, f =>
					{
						// A ForwardId of -1 closes the dialog locally without contacting the
						// server.
						if (f.ForwardId == -1)
						{
							CloseQuestDialog();
						}
						else
						{
							// For example, two quick clicks send one request: the second click
							// sees false and does nothing until OnDialogResponse runs.
							if (_responseReceived)
							{
								_responseReceived = false;
								NetworkConnection.Instance.SendRequest(new QuestDialogRequest(message.NpcId, f.ForwardId, (EForwardType)f.ForwardType, message.QuestId));
							}
						}
					});
			}
		}
		else
		{
			CloseQuestDialog();
		}
	}

	private void InitQuestDialog(string caption, string description, string avatar)
	{
		var data = new QuestDialogData(avatar, caption, description);
		// The first call creates and shows a modal dialog. Later calls reuse it, swapping in the
		// new data and resetting it without showing it again.
		if (_questDialog == null)
		{
			_questDialog = DialogFactory.ShowQuestDialog();
            _questDialog.ShowDialog(data, ECanvasType.ModalWindow);
		}
		else
		{
			_questDialog.InitializeDialogWithoutShow(data);
			_questDialog.Reset();
		}
	}

	private void OnDetailInfoResponse(object msg)
	{
		var message = (NpcFaceDetailResponseMessage) msg;
	    // For an NPC in the current location with status zero, the conversation starts at forward
	    // 0 with quest id 0. The method then returns before any description or travel button is
	    // set up.
	    if (message.NpcLocation == UserData.CurrentLocationId)
	    {
	        if (message.NpcId.HasValue && message.Status == 0)
	        {
	            NetworkConnection.Instance.SendRequest(new QuestDialogRequest(message.NpcId.Value, 0, EForwardType.FORWARD_DIALOG, 0));
                return;
	        }
	    }
        // Status zero shows the name and description as given; any other status builds a rich-text
        // description ending in the goal.
        if (message.Status == 0)
		{
			InitQuestDialog(message.Name, message.Desc, message.Avatar);
		}
		else
		{
			var description = new StringBuilder();
			// The name line is added only when both name and description are non-null; the goal
			// line is always added. For example, name Guard, description Lost keys and goal Find
			// keys give a coloured "Guard:" followed by Lost keys, a newline, then the coloured
			// goal label, a colon and Find keys.
			if (message.Name != null && message.Desc != null)
			{
				description.Append("<color=#192f48>");
				description.Append(message.Name);
				description.Append(':');
				description.Append("</color>");
				description.Append(message.Desc);
				description.Append(System.Environment.NewLine);
			}
			description.Append("<color=#192f48>");
			description.Append(ResourceStrings.GetString("gui.quest.goal"));
			description.Append(':');
			description.Append("</color>");
			description.Append(message.Goal);
			InitQuestDialog(message.QuestName, description.ToString(), message.Avatar);

			// Counters are added after InitQuestDialog, so _questDialog exists by then.
			if (message.Counters != null)
			{
				_questDialog.AddQuestCounters(message.Counters);
			}
		}
		// A null TransferCost means no travel button. A cost of zero travels at once, and any
		// other cost first asks the player to confirm that price.
		if (message.TransferCost != null)
		{
			_questDialog.ActivateTravelButton(() =>
				{
					if (message.TransferCost != 0)
					{
						DialogFactory.ShowPriceConfirmMessageBox("gui.quest.travel", 
                            icon: null, handler: result =>
							{
								if (result == EMessageBoxResult.MB_OK)
								{
									// The NPC id is stored before the map change request is sent.
									// A null NpcLocation becomes location 0 through
									// GetValueOrDefault.
									UserData.NpcIdForOpenOnLocationLoad = message.NpcId;
									NetworkConnection.Instance.SendRequest(new ChangeMapRequest(message.NpcLocation.GetValueOrDefault(), true));
								}
							}, cash: new Cash(message.TransferCost.Value, 0, 0, 0, 0, 0), message: "gui.quest.travel.text", messageArgs: message.Name);
					}
					else
					{
						NetworkConnection.Instance.SendRequest(new ChangeMapRequest(message.NpcLocation.GetValueOrDefault(), false));
					}
				});
		}
	}

	private void OnNpcSelected(NpcFaceMessageWrapper face)
	{
		// Blinking is turned off before the detail request for the face's quest id is sent.
		face.DisableBlink();
		NetworkConnection.Instance.SendRequest(new DetailInfoFaceRequest(face.FaceMessage.QuestId));
	}

	public QuestDialog QuestDialog
	{
		get { return _questDialog; }
	}
}
