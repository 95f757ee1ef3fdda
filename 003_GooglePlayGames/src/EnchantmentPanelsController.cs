/*
 * Keeps character state groups and one enchantments hint panel in step with the server. When the
 * server lists users whose states are changing, it requests state groups for the player's own
 * character and for the selected one, and writes each reply into whichever of the two matches.
 * Selecting a character other than your own also requests its groups. Clicking a character's
 * enchantments panel opens a hint for that character and requests its enchantments. It sends the
 * request again each time the character's states change, until the panel is destroyed, and
 * enchantment replies fill the hint only when they belong to the character it shows.
 */
using Transport.Messages.Common.List;
using Transport.Messages.Responses.Combat.States;
using UnityDI;
using UnityEngine;


public class EnchantmentPanelsController: IController, IDependent
{
	/// <summary>
	/// At most one hint exists at a time; clicking another character's panel destroys it and
	/// creates a new one.
	/// </summary>
	private EnchantmentsHintPanel _currentEnchantmentHint;

	[Dependency]
	public IUserData UserData {private get; set;}
	[Dependency("MyCharacterPanel")]
	public AbstractCharacterPanel MyCharacterPanel {private get; set;}
	[Dependency("SelectedCharacterPanel")]
	public AbstractCharacterPanel SelectedCharacterPanel {private get; set;}
	[Dependency]
	public Canvas Canvas {private get; set;}

	public void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.COMBAT_USERS_WITH_CHANGING_STATES_RESPONSE, OnCombatUsersWithChangingStatesResponse);
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.STATE_GROUPS_ON_USER_RESPONSE, OnStateGroupsOnUserResponse);
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.USER_ENCHANTMENT_RESPONCE, OnUserEnchantments);
		UserData.CombatData.CharacterSelectionEvent += OnCharacterSelection;
		MyCharacterPanel.EnchantmentsPanelClickEvent += OnCharacterPanelClick;
		SelectedCharacterPanel.EnchantmentsPanelClickEvent += OnCharacterPanelClick;
	}

	public void OnDestroy()
	{
		// CombatData can be null at teardown, so the selection handler is removed only when it
		// exists.
		if (UserData.CombatData != null)
        {
            UserData.CombatData.CharacterSelectionEvent -= OnCharacterSelection;
		}
        MyCharacterPanel.EnchantmentsPanelClickEvent -= OnCharacterPanelClick;
		SelectedCharacterPanel.EnchantmentsPanelClickEvent -= OnCharacterPanelClick;
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.COMBAT_USERS_WITH_CHANGING_STATES_RESPONSE, OnCombatUsersWithChangingStatesResponse);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.STATE_GROUPS_ON_USER_RESPONSE, OnStateGroupsOnUserResponse);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.USER_ENCHANTMENT_RESPONCE, OnUserEnchantments);
	}

	private void OnUserEnchantments(object msg)
	{
		UserEnchantmentsResponseMessage message = (UserEnchantmentsResponseMessage) msg;
		// Replies for any user other than the one shown in the hint are ignored, for example after
		// switching to another character's panel.
		if (_currentEnchantmentHint != null && message.UserId == _currentEnchantmentHint.CharacterId)
		{
			_currentEnchantmentHint.SetItems(message.Items);
		}
	}

	private void OnCombatUsersWithChangingStatesResponse(object msg)
	{
		ListIntMessage message = (ListIntMessage)msg;
		// A missing character maps to id 0. selectedIsMe prevents a second request when the
		// selection is the player's own character: with own and selected both 5 and a list of [5,
		// 7], only user 5 is requested.
		int myCharacterId = UserData.CombatData.MyCharacter != null ? UserData.CombatData.MyCharacter.UserId : 0;
		int selectedCharacterId = UserData.CombatData.SelectedCharacter != null ? UserData.CombatData.SelectedCharacter.UserId : 0;
		bool selectedIsMe = selectedCharacterId == myCharacterId;
		foreach(int characterId in message.Value)
		{
			if (characterId == myCharacterId || (!selectedIsMe && characterId == selectedCharacterId))
			{
				NetworkConnection.Instance.SendRequest(new GetStateGroupsOnUserRequest(characterId));
			}
		}
	}

	private void OnStateGroupsOnUserResponse(object msg)
	{
		StateGroupsOnUserResponseMessage message = (StateGroupsOnUserResponseMessage)msg;
		AbstractCharacter my = UserData.CombatData.MyCharacter;
		AbstractCharacter selected = UserData.CombatData.SelectedCharacter;
		// The own character is checked first, so a reply matching it never reaches the selected
		// branch.
		if (my != null && message.UserId == my.UserId)
		{
			my.CharacterStates.States = message.Groups;
		}
		else if(selected != null && message.UserId == selected.UserId)
		{
			selected.CharacterStates.States = message.Groups;
		}
	}

	private void OnCharacterSelection(AbstractCharacter character)
	{
        // A null selection (deselection) sends nothing.
        if (character != null)
        {
	        ICombatData combatData = UserData.CombatData;
	        // The own character needs no request; its states are assigned from MyCharacter
	        // instead.
	        if (character == combatData.MyCharacter)
	        {
		        character.CharacterStates.States = combatData.MyCharacter.CharacterStates.States;
	        }
	        else
	        {
		        NetworkConnection.Instance.SendRequest(new GetStateGroupsOnUserRequest(character.UserId));
	        }
        }
    }

    private void OnCharacterPanelClick(AbstractCharacter character)
    {
       // Clicking the panel of the character already shown does nothing; any other character's
       // panel replaces the hint.
       if(_currentEnchantmentHint!=null)
	    {
	      if (_currentEnchantmentHint.CharacterId != character.UserId)
	      {
	         Object.Destroy(_currentEnchantmentHint.gameObject);
        }
	      else
	      {
		      return;
	      }
	    }
        var newItemHint = Object.Instantiate(CombatLocationView.Instance.CombatVisualPrefabs.EnchantmentsHint);
        // Passing false keeps the prefab's local layout under the canvas instead of its world
        // position.
        newItemHint.transform.SetParent(Canvas.transform, false);
        var panel = newItemHint.GetComponent<EnchantmentsHintPanel>();
        _currentEnchantmentHint = panel;
        _currentEnchantmentHint.SetCharacterData(character.UserId, character.Login);
        var request = new UserEnchantmentsRequest(character.UserId);
        NetworkConnection.Instance.SendRequest(request);
        // The listener captures this character, and the PanelDestroyedEvent handler unsubscribes
        // it, so a closed hint stops sending enchantment requests.
        CharacterStatesChanged changeListener = (characterStates) =>
        {
	        var request1 = new UserEnchantmentsRequest(character.UserId);
	        NetworkConnection.Instance.SendRequest(request1);
        };
        character.CharacterStates.CharacterStatesChangedEvent += changeListener;
	    panel.PanelDestroyedEvent += () => { character.CharacterStates.CharacterStatesChangedEvent -= changeListener; };
    }
}
