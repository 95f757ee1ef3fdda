/*
 * First tutorial step: shows the big helper with text that includes the user's login and a single
 * Fight button. Pressing it sends a FirstCombatRequest and completes the step.
 */
using System.Collections.Generic;

public class TutorialState0 : TutorialStateBase
{
	public override void Show()
	{
		base.Show();
		var userLogin = DependencyContainer.GetContainer().Resolve<IUserData>().UserInfo.Login;
		var window = (HelperBig) HelperFactory.ShowBigHelper(new
			HelperData(ResourceStrings.GetString("tutorial.tutorial_state_0", userLogin), new List<EHelperButtonType> {EHelperButtonType.Fight}));
		// Enables the GraphicRaycaster on the helper's parent so that its button can receive
		// clicks.
		window.transform.parent.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
		// The handler ignores which button was pressed; Fight is the only one created here.
		window.OnHelperButtonClick += (type) =>
		{
			NetworkConnection.Instance.SendRequest(new FirstCombatRequest());
			FireOncompleteEvent();
		};
	}
	
	#region TutorialStateBase

	protected override ETutorialSortOrderPriority? SortPriority
	{
		get { return ETutorialSortOrderPriority.Low; }
	}

	#endregion
}
