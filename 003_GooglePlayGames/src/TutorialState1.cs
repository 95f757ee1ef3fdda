/*
 * Tutorial step for moving to one cell in combat. While it is active, moves are valid only onto
 * TutorialManager.TargetCellHex, the player's character is selected once it is initialised, and
 * combat buttons are disabled on each new round. The step completes when the server confirms the
 * player's own successful move to that cell. Show acts only when already in combat: it stops the
 * timer, hooks combat state, and shows the small helper and a TargetCell arrow. Destroy removes
 * every subscription.
 */
using Transport.Messages.Responses.Combat;

public class TutorialState1 : TutorialStateBase
{
	private ICombatData _combatData;
	private CombatController _combatController;

	#region TutorialStateBase

	public override void Init()
	{
		base.Init();
		// Network listeners are added in Init, before Show. Destroy removes the same two with the
		// same ids.
		NetworkConnection.Instance.AddMessageListener(26, OnConfirmMoveResponse);
		NetworkConnection.Instance.AddAfterMessageListener(24, NewRoundResponseHandler);
	}

	/// <summary>
	/// Resolves and subscribes to combat data and the controller only once. Show also calls it
	/// directly with null, which works because msg is unused. Combat buttons are disabled again on
	/// every call.
	/// </summary>
	private void NewRoundResponseHandler(object msg)
	{
		if (_combatData == null)
		{
			_combatData = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData;
			_combatData.CharacterSelectionEvent += CombatDataOnCharacterSelectionEvent;
		}
		if (_combatController == null)
		{
			_combatController = DependencyContainer.ResolveController<CombatController>();
			_combatController.CellToMoveValidationEvent += OnCellToMoveValidationEvent;
		}
		TutorialManager.DisableCombatButtons(true);		
	}

	private void OnConfirmMoveResponse(object msg)
	{
		var confirmMoveResponse = (ConfirmMoveResponseMessage) msg;
		// Completion needs all three: a successful status, the player's own user id, and
		// coordinates equal to the target cell. Any other confirmation is ignored.
		if (confirmMoveResponse.Status &&
			confirmMoveResponse.UserId == DependencyContainer.GetContainer().Resolve<IUserData>().CombatData.MyCharacter.UserId &&
			confirmMoveResponse.X == TutorialManager.TargetCellHex.x && confirmMoveResponse.Y == TutorialManager.TargetCellHex.y)
		{
			FireOncompleteEvent();
		}
	}

	public override void Show()
	{
		base.Show();
		if (TutorialManager.IsInCombat())
		{
			TutorialManager.DisableCombatTimer();
			NewRoundResponseHandler(null);
			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_1"), null));
			HelperArrow.Show(EHelperArrowType.TargetCell);
		}
	}

	private void OnCellToMoveValidationEvent(CellToMoveValidationData cellToMoveValidationData)
	{
		if (cellToMoveValidationData.Cell != null)
		{
			// Any other cell is marked invalid; a null cell leaves the validation result
			// unchanged.
			cellToMoveValidationData.Valid = cellToMoveValidationData.Cell.Equals(OffsetCoord.createByServerCoords((int)TutorialManager.TargetCellHex.x, 
				(int)TutorialManager.TargetCellHex.y));
		}
	}

	private void CombatDataOnCharacterSelectionEvent(AbstractCharacter character)
	{
		// Waits until the player's character is initialised, then selects it and unsubscribes, so
		// the selection is forced only once.
		if (_combatData.MyCharacter != null && _combatData.MyCharacter.Initialized)
		{
			_combatData.SelectedCharacter = _combatData.MyCharacter;
			_combatData.CharacterSelectionEvent -= CombatDataOnCharacterSelectionEvent;
		}

	}

	public override void Destroy()
	{
		// Both fields are assigned in the same NewRoundResponseHandler call, so only _combatData
		// is checked here.
		if (_combatData != null)
		{
			_combatData.CharacterSelectionEvent -= CombatDataOnCharacterSelectionEvent;
			_combatController.CellToMoveValidationEvent -= OnCellToMoveValidationEvent;
		}
		_combatData = null;
		_combatController = null;
		NetworkConnection.Instance.RemoveMessageListener(26, OnConfirmMoveResponse);
		NetworkConnection.Instance.RemoveAfterMessageListener(24, NewRoundResponseHandler);
		base.Destroy();
	}

	protected override ETutorialSortOrderPriority? SortPriority
	{
		get { return ETutorialSortOrderPriority.Low; }
	}

	#endregion
}
