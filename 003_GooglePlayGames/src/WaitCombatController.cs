/*
 * Shows the players waiting for a fight in a lobby scene. An add update creates a character for an
 * unknown user, takes the first free spot among the scene's "chars" markers, and places the
 * character and a name-and-rank label there. It then registers the character with the wear engine.
 * Wear replies send only the visual slots back to the engine. A remove update unregisters the
 * user, destroys the character and its label and returns the spot to the free list, and recreated
 * characters are shown again.
 */
using System.Collections.Generic;
using System.Linq;
using Transport.Messages.Responses.Chat;
using UnityDI;
using UnityEngine;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Inventory;

public class WaitCombatController: IDependent, IController
{
    private static readonly Vector3 LABELS_CANVAS_SCALE = new Vector3(0.005f, 0.005f, 0.005f);

	private Canvas _labelsCanvas;
	private readonly Dictionary<int, LobbyCharacterInfo> _characters = new Dictionary<int, LobbyCharacterInfo>();
	private readonly List<int> _freePositions = new List<int>();
	/// <summary>
	/// Must be assigned before the first add update, because AttachLabel instantiates it for every
	/// label.
	/// </summary>
	public GameObject LabelPrefab;

	[Dependency]
	public CharacterWearEngine WearEngine { private get; set; }

	public void OnInjected()
	{
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.INVENTORY_WEAR_RESPONSE, OnInventoryWear);
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.GAMERS_UPDATE, OnGamersUpdate);
		WearEngine.OnRecreateCharacter += this.OnRecreateCharacter;
	}

    private void OnRecreateCharacter(AbstractCharacter character)
    {
        character.Show();
    }

    private Transform[] _positions;
	/// <summary>
	/// Looked up on first use. If "chars" is missing, it returns null and the lookup is retried on
	/// the next access.
	/// </summary>
	private Transform[] Positions
	{
		get
		{
			if (_positions == null)
			{
				GameObject positionsGo = GameObject.Find("chars");
				if (positionsGo != null)
				{
					// GetComponentsInChildren includes the root, hence the name filter. Markers
					// are ordered by the number after their first character, so "p10" sorts after
					// "p2", and any other name form makes int.Parse throw.
					_positions = positionsGo.GetComponentsInChildren<Transform>().Where(t => t.name != "chars").OrderBy(t => int.Parse(t.name.Substring(1, t.name.Length - 1))).ToArray();
                    for (int i = 0; i < _positions.Length; i++)
                    {
	                    // Indices 0 to n-1 become free only once, when the markers are first
	                    // found.
	                    _freePositions.Add(i);
                    }
				}
			}
			return _positions;
		}
	}
    /// <summary>
    /// Holds one lobby spot and shares the controller's free-index list. The constructor claims the
    /// first free index and throws if none is left, and Destroy appends the index back to the end
    /// of the list.
    /// </summary>
    class LobbyCharacterInfo
    {
        private readonly int _index;
        private readonly Transform _placeholder;
        private readonly List<int> _freePositions;

        public LobbyCharacterInfo(List<int> freePositions, Transform[] positions)
        {
            _freePositions = freePositions;
            _index = freePositions[0];
            freePositions.RemoveAt(0);
            _placeholder = positions[_index];
        }

        public AbstractCharacter Character { private get; set; }
        public GameObject CharacterLabel { private get; set; }

        public Transform Placeholder
        {
            get { return _placeholder; }
        }

        public void Destroy()
        {
            if (Character != null)
            {
                Character.Destroy();
            }

            if (CharacterLabel != null)
            {
                // The label's parent is the world canvas that AttachLabel created for it, so the
                // whole canvas is destroyed.
                Object.Destroy(CharacterLabel.transform.parent.gameObject);
            }

            _freePositions.Add(_index);
        }
    }
	private void OnGamersUpdate(object msg)
	{
		GamersUpdateResponseMessage message = (GamersUpdateResponseMessage)msg;
        if (message.Type == FIGHT_ANNOUNCE_UPDATE_TYPE.ADD)
		{
			// An add for a user already in the lobby is ignored.
			if (!_characters.ContainsKey(message.UserId))
			{
				PlayerCharacter character = new PlayerCharacter(
                        message.UserId,
                        message.UserInfo.Login,
	                    message.UserInfo.Level,
	                    (EGender) (byte) message.UserInfo.Gender.GetValueOrDefault(),
                        (ERaces) (byte) message.UserInfo.Race.GetValueOrDefault(),
                        string.Empty,
	                    message.UserInfo.Level,
	                    null);
                     
                // _freePositions is passed as a reference before Positions runs, and Positions
                // fills that same list on first access, so the constructor sees the free indices.
                var info = new LobbyCharacterInfo(_freePositions, Positions);
                _characters.Add(message.UserId, info);
                // Captured by the handler below, giving each character its own first-change flag.
                bool wearRequested = false;
                info.CharacterLabel = AttachLabel(info.Placeholder.position, message.UserInfo.Login, message.UserInfo.Rank.GetValueOrDefault());
				character.position = info.Placeholder.position;
				character.SetParent(info.Placeholder, true);
				character.localRotation = Quaternion.identity;
				// On the first game object change the player is hidden and their wear
				// is requested; later changes store the character.
				character.GameObjectChanged += () =>
				{
					if (!wearRequested)
					{
						wearRequested = true;
						character.Hide();
						NetworkConnection.Instance.SendRequest(new InventoryWearRequest(message.UserId));
					}
					else
					{
                        info.Character = character;
					}
		        };
				WearEngine.AddCharacter(character, EPriority.NORMAL, null);
			}
		}
		else
		{
			// The wear engine is told to remove the user even if this controller never tracked it.
			WearEngine.RemoveCharacter(message.UserId);
			if (_characters.ContainsKey(message.UserId))
			{
				_characters[message.UserId].Destroy();
				_characters.Remove(message.UserId);
			}
		}
	}

	private GameObject AttachLabel(Vector3 position, string login, int rank)
	{
		// Each label gets its own world canvas two units above the spot; _labelsCanvas keeps only
		// the most recent one.
		_labelsCanvas = CanvasFactory.GenerateWorldCanvas();
		Vector3 pos = new Vector3(position.x, position.y + 2, position.z);
		_labelsCanvas.transform.position = pos;
		_labelsCanvas.transform.localScale = LABELS_CANVAS_SCALE;

		GameObject go = Object.Instantiate(LabelPrefab);
		go.transform.position = Vector3.zero;
		go.transform.SetParent(_labelsCanvas.transform, false);
		go.GetComponent<WaitCombatCharacterLabel>().Init(login, rank);
        return go;
	}

	private void OnInventoryWear(object msg)
	{
		InventoryWearResponseMessage message = (InventoryWearResponseMessage)msg;
		// Wear for users not in the lobby, or with no items, is ignored.
		if (message != null && message.Items != null && _characters.ContainsKey(message.UserId))
		{
			List<InventorySlotMessage> items = new List<InventorySlotMessage>();
			foreach (InventoryWearResponseMessageItem item in message.Items)
			{
				// Only slots that ESlots marks as visual are passed on; each slot id is cast to a
				// byte and then to SlotType.
				if (ESlots.IsVisualSlot((ESlots.SlotType) (byte) item.SlotId))
				{
					InventorySlotMessage slot = new InventorySlotMessage
					                            	{
					                            		ImageSkin = item.Skin,
					                            		InventoryId = item.InventoryId,
					                            		SlotId = item.SlotId,
                                                        Subtype = item.Subtype
					                            	};
					items.Add(slot);
				}
			}
			WearEngine.UpdateWear(message.UserId, items, EPriority.HIGH, false);
		}
	}

	public void OnDestroy()
	{
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.INVENTORY_WEAR_RESPONSE, OnInventoryWear);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.GAMERS_UPDATE, OnGamersUpdate);
	}
}
