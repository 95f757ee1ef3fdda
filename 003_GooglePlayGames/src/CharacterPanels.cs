
/*
 * Shows a combat character's name, level, avatar, life, mana and stamina bars and active states in
 * one panel, and keeps them current through events. AbstractCharacterPanel subscribes in Start to
 * the combat selection event, and each subclass decides in OnCharacterSelectionChanged which
 * character to show by assigning Character. The Character setter moves indicator and state
 * subscriptions from the old character to the new one and redraws the panel. Each state change
 * rebuilds a list of SimpleEnchantmentData that feeds the EnchantmentsPanel grid, whose
 * EnchantmentsPanelItem cells draw an icon and a frame, and clicks on the grid surface as
 * EnchantmentsPanelClickEvent carrying the shown character.
 */
using UnityEngine;
using UnityEngine.UI;


public class AbstractCharacterPanel : MonoBehaviour
{
	/// <summary>
	/// Created in Awake around the AvatarImage child and disposed in OnDestroy.
	/// </summary>
	private SingleImageLoader _singleImageLoader;
	private AbstractCharacter _character;
	private ICombatData _combatData;

	private BarIndicator _lifeIndicator;
	private BarIndicator _manaIndicator;
	private BarIndicator _staminaIndicator;

	[SerializeField]
	protected EnchantmentsPanel enchantmentsPanel;

	/// <summary>
	/// Backing list for the enchantments grid: it is set as the grid's DataProvider once, then
	/// emptied and refilled on every state change.
	/// </summary>
	private readonly ListWrapper<IEnchantmentData> _enchantmentsList = new ListWrapper<IEnchantmentData>(new System.Collections.Generic.List<IEnchantmentData>());

	public void Awake()
	{
		_singleImageLoader = new SingleImageLoader(Unity3DHelper.FindInChild(gameObject, "AvatarImage").GetComponent<Image>());
		enchantmentsPanel.OnItemClick += OnEnchantmentsPanelClick;
		enchantmentsPanel.DataProvider = _enchantmentsList;
	}

	public void OnDestroy()
	{
		// Unsubscribes from the combat data and the current character so neither keeps calling
		// into this destroyed panel.
		_singleImageLoader.Dispose();
		if (_combatData != null)
		{
			_combatData.CharacterSelectionEvent -= OnCharacterSelectionChanged;
		}
		if (_character != null)
		{
			_character.Indicators.IndicatorsChangedEvent -= OnIndicatorsChanged;
			_character.CharacterStates.CharacterStatesChangedEvent -= OnCharacterStatesChanged;
		}
	}

	public virtual void Start()
	{
		var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
		_combatData = userData.CombatData;
		_combatData.CharacterSelectionEvent += OnCharacterSelectionChanged;

		// The panel stays hidden until the Character setter receives a non-null character.
		gameObject.SetActive(false);

		// The bars are looked up here, so OnIndicatorsChanged needs Start to have run first.
		_lifeIndicator = Unity3DHelper.FindInChild(gameObject, "LifeProgress").GetComponent<BarIndicator>();
		_manaIndicator = Unity3DHelper.FindInChild(gameObject, "ManaProgress").GetComponent<BarIndicator>();
		_staminaIndicator = Unity3DHelper.FindInChild(gameObject, "StaminaProgress").GetComponent<BarIndicator>();
	}

	/// <summary>
	/// Decides whether OnIndicatorsChanged also draws stamina; subclasses set it.
	/// </summary>
	protected virtual bool Ally { get; set; }

	protected virtual void OnCharacterSelectionChanged(AbstractCharacter character)
	{
	}

	protected ICombatData CombatData
	{
		get { return _combatData; }
	}


	public AbstractCharacter Character
	{
		get { return _character; }
		set
		{
			// Assigning the character already shown does nothing, so subscriptions are never added
			// twice.
			if (_character != value)
			{
				if (_character != null)
				{
					_character.Indicators.IndicatorsChangedEvent -= OnIndicatorsChanged;
					_character.CharacterStates.CharacterStatesChangedEvent -= OnCharacterStatesChanged;
				}

				_character = value;

				if (value != null)
				{
					gameObject.SetActive(true);

				    ComponentsUtil.SetTextFieldValue(gameObject, "LoginText", _character.Login);
					ComponentsUtil.SetTextFieldValue(gameObject, "LevelText", _character.Level.ToString());

				    _character.Indicators.IndicatorsChangedEvent += OnIndicatorsChanged;
					_character.CharacterStates.CharacterStatesChangedEvent += OnCharacterStatesChanged;

                    // Only a PlayerCharacter supplies an avatar; any other character passes null
                    // and leaves only Race to pick the image.
                    _singleImageLoader.LoadAvatarImage(_character.Race, _character is PlayerCharacter ? ((PlayerCharacter)_character).Avatar : null, null, true);

				    // Draws the bars at once instead of waiting for the next indicator change.
				    if (Character.Indicators != null)
				    {
				        OnIndicatorsChanged();
				    }
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
		}
	}

	protected void SetProgress(BarIndicator indicator, int maxValue, int currentValue)
	{
		indicator.SetProgress(maxValue, currentValue);
	}

	protected virtual void OnIndicatorsChanged()
	{
		// The text reads current over max, e.g. CurrentLife 45 and MaxLife 120 give "45 / 120".
		ComponentsUtil.SetTextFieldValue(gameObject, "LifeText", Character.Indicators.CurrentLife + " / " + Character.Indicators.MaxLife);
		SetProgress(_lifeIndicator, Character.Indicators.MaxLife, Character.Indicators.CurrentLife);

        ComponentsUtil.SetTextFieldValue(gameObject, "ManaText", Character.Indicators.CurrentMana + " / " + Character.Indicators.MaxMana);
		SetProgress(_manaIndicator, Character.Indicators.MaxMana, Character.Indicators.CurrentMana);

		// Stamina is drawn only for allies; CharacterPanel hides the stamina widgets for enemies.
		if (Ally)
		{
			ComponentsUtil.SetTextFieldValue(gameObject, "EnergyText", Character.Indicators.CurrentStamina + " / " + Character.Indicators.MaxStamina);
			SetProgress(_staminaIndicator, Character.Indicators.MaxStamina, Character.Indicators.CurrentStamina);
		}
	}

	protected virtual void OnCharacterStatesChanged(CharacterStates characterStates)
	{
		// BeginUpdate and EndUpdate wrap the whole rebuild, and finally makes sure EndUpdate runs
		// even if a sprite lookup throws.
		_enchantmentsList.BeginUpdate();
		try
		{
			_enchantmentsList.Clear();
			int size = characterStates.States.Count;
			//force adding of new items to grid from right to left.
			for (int i = size - 1; i >= 0; i--)
			{
				var stateGroup = characterStates.States[i];


				// The two-argument constructor leaves Id at 0.
				_enchantmentsList.AddItem(new SimpleEnchantmentData(GetStateImage(stateGroup), GetFrame(stateGroup)));
			}
		}
		finally
		{
			_enchantmentsList.EndUpdate();
		}
	}

	private Sprite GetStateImage (Transport.Messages.Responses.Combat.States.StateGroup item)
	{
		return AtlasUtils.GetStateSprite((EStateType)(item.StateType), (int)item.StateId);
	}

	private Sprite GetFrame(Transport.Messages.Responses.Combat.States.StateGroup state)
	{
		return AtlasUtils.GetStateHighlightingSprite((EHighlightingType)(state.Highlighting));
	}

	public event CharacterEventHandler EnchantmentsPanelClickEvent;

	public void OnEnchantmentsPanelClick(IItemRenderer<IEnchantmentData> itemRenderer)
	{
		// A click on an empty grid, or one with no subscribers, raises nothing; the event carries
		// the panel's character, not the clicked item.
		if (EnchantmentsPanelClickEvent != null && enchantmentsPanel.DataProvider.Content.Count > 0)
		{
			EnchantmentsPanelClickEvent(Character);
		}
	}
}

public class CharacterPanel : AbstractCharacterPanel
{
	public Sprite FriendBackground;
	public Sprite FriendPremiumBackground;
	public Sprite EnemyBackground;
	public Sprite EnemyPremiumBackground;

	protected override void OnCharacterSelectionChanged(AbstractCharacter character)
	{
	    if (CombatData.MyCharacter != null && character != null)
	    {
	        // Ally means the same team as MyCharacter; if either character is null, Ally and the
	        // widgets keep their previous state, yet Character is still assigned.
	        Ally = CombatData.MyCharacter.Team == character.Team;
	        Unity3DHelper.FindInChild(gameObject, "StaminaProgress").SetActive(Ally);
	        Unity3DHelper.FindInChild(gameObject, "EnergyText").SetActive(Ally);
	        Unity3DHelper.FindInChild(gameObject, "BackgroundImage").GetComponent<Image>().sprite = Ally ? FriendBackground : EnemyBackground;
	    }
		Character = character;
	}
}

/// <summary>
/// Holds the image, frame and id for one grid cell; none of them change after construction.
/// </summary>
public class SimpleEnchantmentData : IEnchantmentData
{
	private readonly Sprite _image;
	private readonly Sprite _frame;
	private readonly int _id;

	public SimpleEnchantmentData(Sprite image, Sprite frame, int id)
	{
		_image = image;
		_frame = frame;
		_id = id;
	}

	public SimpleEnchantmentData(Sprite image, Sprite frame)
	{
		_image = image;
		_frame = frame;
	}

	public Sprite Image
	{
		get
		{
			return _image;
		}
	}

	public Sprite Frame
	{
		get
		{
			return _frame;
		}
	}

	public int Id
	{
		get
		{
			return _id;
		}
	}
}

public class EnchantmentsPanel : Grid<IEnchantmentData>
{
}

[RequireComponent(typeof(Image))]
public class EnchantmentsPanelItem : ItemRenderer<IEnchantmentData>
{
	[SerializeField]
	protected Image enchantmentImage;

	[SerializeField]
	protected Image frame;

	private IEnchantmentData _data;

	protected void Awake()
	{
		// Clicks are forwarded only when the item also has a Button.
		var button = GetComponent<Button>();
		if (button != null)
		{
			button.onClick.AddListener(FireItemClick);
		}
	}

	public override IEnchantmentData Data
	{
		get
		{
			return _data;
		}
		set
		{
			_data = value;
			if (value != null)
			{
				SetEnchantment(value.Image, value.Frame);
			}
			else
			{
				// Null data hides both images instead of leaving the previous sprites visible.
				enchantmentImage.enabled = false;
				frame.enabled = false;
			}
		}
	}

	private void SetEnchantment(Sprite enchantmentSprite, Sprite frame)
	{
		enchantmentImage.sprite = enchantmentSprite;
		enchantmentImage.enabled = true;

		// The parameter shadows the field, hence this.frame; a non-null frame reactivates the
		// object that an earlier null frame deactivated.
		if (frame != null)
		{
			this.frame.gameObject.SetActive(true);
			this.frame.enabled = true;
			this.frame.sprite = frame;
		}
		else
		{
			this.frame.gameObject.SetActive(false);
		}
	}
}
