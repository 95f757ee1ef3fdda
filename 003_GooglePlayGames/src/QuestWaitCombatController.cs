/*
 * Shows the start-combat controls to the team leader. Each fight announcement (message 17) is
 * checked, and when its LeaderId equals the current user's id the view enables the start
 * interface. The view's event then sends StartTeamCombatRequest.
 */
using Transport.Messages.Responses.Locations.Arena;
using UnityDI;

public class QuestWaitCombatController : IController, IDependent {
    [Dependency]
    public IUserData UserData { private get; set; }
    [Dependency]
	public QuestWaitCombatView View { private get; set; }

	public void OnInjected() {
		NetworkConnection.Instance.AddMessageListener(17, OnUpdateAnnounce);

		View.StartCombatEvent += OnStartCombat;
	}
    
    void OnStartCombat() {
        NetworkConnection.Instance.SendRequest(new StartTeamCombatRequest());
    }
	
	void OnUpdateAnnounce(object resp) {
		var castedResp = (FightAnnounce)resp;
		
		int? leaderId = castedResp.LeaderId;
		
		// A null LeaderId compares unequal to the user id, so announcements without a leader
		// change nothing.
		if(leaderId == UserData.UserInfo.UserId && leaderId != null) {
			View.EnableStartCombatInterface();
		}
	}

	public void OnDestroy() {
		NetworkConnection.Instance.RemoveMessageListener(17, OnUpdateAnnounce);
	}
}
