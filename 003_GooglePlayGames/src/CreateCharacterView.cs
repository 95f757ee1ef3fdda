/*
 * Runs a three-step character creation screen: step 1 picks gender and race, step 2 picks a class
 * allowed for that race, and step 3 picks a login, after which Forward raises the submit event.
 * Step1, Step2 and Step3 each set _currentStep, relabel the Forward button, switch panel
 * visibility and set the main camera animator, while Back and Forward branch on that step. Race,
 * gender and most class changes start UpdateCharacterPreview, which swaps the previewed
 * PlayerCharacter in the shared CharacterWearEngine and shows a loading indicator until
 * OnCharacterLoaded hides it. Login names arrive through SetDefaultLogin, which answers
 * OnNeedGenerateLoginEvent, unless the user has typed in the field. Show has to be called to enter
 * step 1.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Scripts.Character;
using Transport;
using Transport.Messages.Common.User.Wear;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Raised from step 3 with the chosen gender, race and class and whatever LoginText holds at that
/// moment.
/// </summary>
public delegate void CreateCharacterFormSubmitDelegate(EGender gender, ERaces race, ERPGClass rpgclass, string login);
/// <summary>
/// Raised when a login for the given gender is needed; SetDefaultLogin is where the resulting name
/// comes back, and it re-enables the random-login button.
/// </summary>
public delegate void NeedGenerateLoginDelegate(EGender gender);

public class CreateCharacterView : MonoBehaviour
{
	/// <summary>
	/// Index i here configures child i of GenderSelector, so this order must match the order of the
	/// toggle children.
	/// </summary>
	private static readonly EGender[] GENDERS = {
		EGender.MALE, 
		EGender.FEMALE
	};

	/// <summary>
	/// Index i here configures child i of RaceClassSelectorPanel; the same six children are reused
	/// for classes in step 2.
	/// </summary>
	private static readonly ERaces[] RACES = {
		ERaces.RACE_HUMAN,
		ERaces.RACE_ELF,
		ERaces.RACE_DWARF,
		ERaces.RACE_ORK,
		ERaces.RACE_VAMPIRE,
		ERaces.RACE_TROLL
	};

	private static readonly ERPGClass[] RPG_CLASSES = {
		ERPGClass.RANGER,
		ERPGClass.BARBARIAN,
		ERPGClass.SHIELD_MASTER,
		ERPGClass.JUGGERNAUT,
		ERPGClass.PRIEST,
		ERPGClass.MAGE
	};

	/// <summary>
	/// The first entry of each list is the default class SetDefaultClass picks on a race change, so
	/// RACE_ELF starts as BARBARIAN. Every race in RACES needs an entry, or the dictionary lookups
	/// in IsRpgClassEnabled and SetDefaultClass throw KeyNotFoundException.
	/// </summary>
	private static readonly Dictionary<ERaces, IList<ERPGClass>> VALID_RPG_CLASSES_BY_RACE =
		new Dictionary<ERaces, IList<ERPGClass>>
	    {
			{ERaces.RACE_TROLL, new[] {ERPGClass.MAGE, ERPGClass.SHIELD_MASTER, ERPGClass.RANGER, ERPGClass.PRIEST}},
			{ERaces.RACE_VAMPIRE, new[] {ERPGClass.RANGER, ERPGClass.MAGE, ERPGClass.JUGGERNAUT, ERPGClass.PRIEST}},
			{ERaces.RACE_ORK, new[] {ERPGClass.SHIELD_MASTER, ERPGClass.MAGE, ERPGClass.JUGGERNAUT, ERPGClass.PRIEST}},
			{ERaces.RACE_DWARF, new[] {ERPGClass.PRIEST, ERPGClass.RANGER, ERPGClass.MAGE, ERPGClass.BARBARIAN}},
			{ERaces.RACE_ELF, new[] {ERPGClass.BARBARIAN, ERPGClass.JUGGERNAUT, ERPGClass.RANGER, ERPGClass.PRIEST}},
			{ERaces.RACE_HUMAN, new[] {ERPGClass.JUGGERNAUT, ERPGClass.BARBARIAN, ERPGClass.SHIELD_MASTER, ERPGClass.PRIEST}},
		};

	/// <summary>
	/// Skill id shown as the race's starting ability at mastery level 1; for example RACE_ORK shows
	/// skill 19, with its name and square icon.
	/// </summary>
	private static readonly Dictionary<ERaces, int> START_RACE_ABILITIES = new Dictionary<ERaces, int>
	                                                                 {
			{ERaces.RACE_TROLL, 14},
			{ERaces.RACE_VAMPIRE, 16},
			{ERaces.RACE_ORK, 19},
			{ERaces.RACE_DWARF, 4},
			{ERaces.RACE_ELF, 18},
			{ERaces.RACE_HUMAN, 5},
		};

	[SerializeField]
	protected Button BackButton;

	[SerializeField]
	protected Text DescriptionCaptionText;

	[SerializeField]
	protected Text DescriptionContentText;

	[SerializeField]
	protected Transform DescriptionPanel;

	[SerializeField]
	protected Button ForwardButton;

	[SerializeField]
	protected ToggleGroup GenderSelector;

	[SerializeField]
	protected Transform LoginPanel;

	[SerializeField]
	protected InputField LoginText;

	[SerializeField]
	protected ToggleGroup RaceClassSelectorPanel;

	[SerializeField]
	protected Button RandomLoginButton;

	[SerializeField]
	protected Text StartAbilityCaptionText;

	[SerializeField]
	protected SkillIconWithDescription StartAbilityValue;

	[SerializeField]
	protected Text StepCaptionText;

	private CharacterWearEngine _characterWearEngine;

    /// <summary>
    /// Decremented before each preview is built, so the previews get ids -2, -3, -4 and so on.
    /// </summary>
    private int _characterIdCounter = -1;

	private PlayerCharacter _currentCharacter;

	private EGender _currentGender;

	private ERaces _currentRace;

	private ERPGClass _currentRpgClass;

	/// <summary>
	/// 0 until Show runs, then 1 to 3. Step1 treats a previous value above 0 as a reason to force
	/// SetRace.
	/// </summary>
	private int _currentStep;

	private Canvas _mainCanvas;

	private string _femaleDefaultLogin;

	/// <summary>
	/// Set by the LoginText listener on any edit. While it is true, gender switches and incoming
	/// default logins leave the field alone. The random-login button clears it.
	/// </summary>
	private bool _loginManualChanged;

	private GameObject _loadingIndicator;

	private string _maleDefaultLogin;

    private TKPanRecognizer PanRecognizer;

	/// <summary>
	/// Decides what Back does on step 1: log out of the session when true, otherwise load the
	/// Launch scene.
	/// </summary>
	public bool FirstCharacterOnAccount
	{
		get;
		set;
	}

	public void Awake()
	{
		this._characterWearEngine = DependencyContainer.GetContainer().Resolve<CharacterWearEngine>();
		this._characterWearEngine.OnCharacterLoaded += this.OnCharacterLoaded;
		this._characterWearEngine.OnRecreateCharacter += this.OnRecreateCharacter;
		this._mainCanvas = DependencyContainer.GetContainer().Resolve<Canvas>();
		ResourceStrings.LocalizeText(this.StartAbilityCaptionText, "gui.create_new_character.start_ability_caption");
		ResourceStrings.LocalizeText(this.BackButton.GetComponentInChildren<Text>(), "gui.create_new_character.navigate_buttons.back");
		this.BackButton.onClick.AddListener(this.BackButtonClick);
		this.ForwardButton.onClick.AddListener(this.ForwardButtonClick);
		// Clears the manual flag so the generated name will be written into the field. The button
		// stays disabled until SetDefaultLogin re-enables it.
		this.RandomLoginButton.onClick.AddListener(delegate
			                                           {
				                                           this._loginManualChanged = false;
				                                           this.RandomLoginButton.interactable = false;
				                                           this.OnNeedGenerateLoginEventHandle(this._currentGender);
			                                           });
		this.LoginText.onValueChanged.AddListener(this.OnLoginTextChange);
		// SetGender ignores a value equal to the current one, so the male toggle turning on first
		// does not rebuild the preview.
		this._currentGender = EGender.MALE;
		this._mainCanvas.ModifyCanvasByCurrentPlatform();

        // Horizontal drags rotate the preview through PanEventHandler; the recognizer is removed
        // again in OnDestroy.
        PanRecognizer = new TKPanRecognizer(0.5f);
        PanRecognizer.gestureRecognizedEvent += PanEventHandler;
        TouchKit.addGestureRecognizer(PanRecognizer);
    }

	

    private void PanEventHandler(TKPanRecognizer obj)
    {
        if (_currentCharacter == null)
        {
            return;
        }
        // Only yaw is kept, and it is reduced by half the horizontal delta: a delta of 20 turns
        // the model 10 degrees.
        float smooth = obj.deltaTranslation.x;
        _currentCharacter.rotation = Quaternion.Euler(0.0f, _currentCharacter.rotation.eulerAngles.y - smooth * 0.5f, 0.0f);
    }

	public event CreateCharacterFormSubmitDelegate OnCreateCharacterFormSubmitEvent;

	/// <summary>
	/// Drops the gesture, the preview character and both engine subscriptions made in Awake, then
	/// clears the engine.
	/// </summary>
	public void OnDestroy()
	{
	    TouchKit.removeGestureRecognizer(PanRecognizer);
        if (this._currentCharacter != null)
		{
			this._characterWearEngine.RemoveCharacter(this._currentCharacter);
		}
		this._characterWearEngine.OnCharacterLoaded -= this.OnCharacterLoaded;
		this._characterWearEngine.OnRecreateCharacter -= this.OnRecreateCharacter;
		this._characterWearEngine.Clear();
	}

	public event NeedGenerateLoginDelegate OnNeedGenerateLoginEvent;

	/// <summary>
	/// Stores the name for its gender. It writes the name into the field only when the user has not
	/// edited it and the gender is the current one.
	/// </summary>
	public void SetDefaultLogin(EGender gender, string login)
	{
		if (gender == EGender.FEMALE)
		{
			this._femaleDefaultLogin = login;
		}
		else
		{
			this._maleDefaultLogin = login;
		}
		if (!this._loginManualChanged && this._currentGender == gender)
		{
			// Listeners are removed around the assignment so this programmatic write does not set
			// _loginManualChanged; OnLoginTextChange is re-added afterwards.
			this.LoginText.onValueChanged.RemoveAllListeners();
			this.LoginText.text = login;
			this.LoginText.onValueChanged.AddListener(this.OnLoginTextChange);
		}
		this.RandomLoginButton.interactable = true;
	}

	/// <summary>
	/// On the first call _currentRace still holds its default zero value, which SetRace maps to
	/// RACE_HUMAN and uses to build the first preview.
	/// </summary>
	public void Show()
	{
		this.Step1();
	}

	public void Start()
	{
		for (int i = 0; i < CreateCharacterView.GENDERS.Length; i++)
		{
			// A null label makes InitializeToggle set only the Id on DefaultButtonViewImpl, which
			// OnChangeGender later reads back.
			Toggle toggle = this.InitializeToggle(this.GenderSelector.transform, i, (byte)CreateCharacterView.GENDERS[i], null, null);
			toggle.onValueChanged.AddListener(this.OnChangeGender);
		}
	}

	protected virtual void OnCreateCharacterFormSubmit(EGender gender, ERaces race, ERPGClass rpgclass, string login)
	{
		if (this.OnCreateCharacterFormSubmitEvent != null)
		{
			this.OnCreateCharacterFormSubmitEvent(gender, race, rpgclass, login);
		}
	}

	protected virtual void OnNeedGenerateLoginEventHandle(EGender gender)
	{
		if (this.OnNeedGenerateLoginEvent != null)
		{
			this.OnNeedGenerateLoginEvent(gender);
		}
	}

	/// <summary>
	/// On step 1 Back leaves the screen; on steps 2 and 3 it moves back one step.
	/// </summary>
	private void BackButtonClick()
	{
		switch (this._currentStep)
		{
		case 1:
			this.CreateCharacterCancel();
			break;
		case 2:
			this.Step1();
			break;
		case 3:
			this.Step2();
			break;
		}
	}

	/// <summary>
	/// Step 1 shows the gender selector, starting ability, description and selector panel. Step 2
	/// shows only the description and selector panel. Step 3 shows only the login panel.
	/// </summary>
	private void ChangeControlsVisability()
	{
		this.GenderSelector.gameObject.SetActive(this._currentStep == 1);
		this.StartAbilityCaptionText.gameObject.SetActive(this._currentStep == 1);
		this.StartAbilityValue.gameObject.SetActive(this._currentStep == 1);
		this.DescriptionPanel.gameObject.SetActive(this._currentStep < 3);
		this.RaceClassSelectorPanel.gameObject.SetActive(this._currentStep < 3);
		this.LoginPanel.gameObject.SetActive(this._currentStep == 3);
	}

	private void CreateCharacterCancel()
	{
		if (this.FirstCharacterOnAccount)
		{
			DependencyContainer.GetContainer().Resolve<SessionController>().Logout();
		}
		else
		{
			SceneWorkFlow.LoadScene(EUnityScene.Launch);
		}
	}

	private void CreateCharacterComplite()
	{
		this.OnCreateCharacterFormSubmit(this._currentGender, this._currentRace, this._currentRpgClass, this.LoginText.text);
	}

	private void ForwardButtonClick()
	{
		switch (this._currentStep)
		{
		case 1:
			this.Step2();
			break;
		case 2:
			this.Step3();
			break;
		case 3:
			this.CreateCharacterComplite();
			break;
		}
	}

	/// <summary>
	/// Turning a toggle on clears the highlight on every other child of the selector panel; turning
	/// one off clears only its own highlight.
	/// </summary>
	private void SetToggleSelectionAnimation(Component toggle, bool isOn)
	{
		toggle.GetComponent<RoundButtonWithSelection>().Selected = isOn;
		foreach (Transform current in this.RaceClassSelectorPanel.transform)
		{
			if (toggle.transform != current && isOn)
			{
				current.GetComponent<RoundButtonWithSelection>().Selected = false;
			}
		}
	}

	/// <summary>
	/// Race icons depend on the gender, so this also runs after every gender change. Old listeners
	/// are removed first because the same children carry class listeners during step 2.
	/// </summary>
	private void InitializeRaceToggles()
	{
		for (int i = 0; i < CreateCharacterView.RACES.Length; i++)
		{
			int num = (byte)CreateCharacterView.RACES[i];
			Toggle newToggle = this.InitializeToggle(this.RaceClassSelectorPanel.transform, i, num, "character.races." + num, AtlasUtils.GetRaceIcon(this._currentGender, CreateCharacterView.RACES[i]));
			newToggle.onValueChanged.RemoveAllListeners();
			newToggle.interactable = true;
			// isOn is assigned before the listener is attached, so restoring the selection does
			// not call SetRace.
			newToggle.isOn = (num == (byte)this._currentRace);
			this.SetToggleSelectionAnimation(newToggle, newToggle.isOn);
			newToggle.onValueChanged.AddListener(delegate(bool isOn)
				                                     {
					                                     if (isOn)
					                                     {
						                                     // The race is read back from the Id stored on the
						                                     // button, not from the loop variable.
						                                     ERaces value = (ERaces)(byte)newToggle.GetComponent<CreateCharacterSelectorButton>().Id;
						                                     this.SetRace(value, false);
						                                     this.SetToggleSelectionAnimation(newToggle, true);
					                                     }
				                                     });
		}
	}

	/// <summary>
	/// Classes missing from the current race's list get a disabled icon, become non-interactable
	/// and get no listener.
	/// </summary>
	private void InitializeRpgClassToggles()
	{
		for (int i = 0; i < CreateCharacterView.RPG_CLASSES.Length; i++)
		{
			ERPGClass eRPGClass = CreateCharacterView.RPG_CLASSES[i];
			int num = (byte)eRPGClass;
			bool enabled = this.IsRpgClassEnabled(num);
			Toggle newToggle = this.InitializeToggle(this.RaceClassSelectorPanel.transform, i, num, "character.params.class." + num, AtlasUtils.GetBigClassIcon(eRPGClass, enabled));
			newToggle.onValueChanged.RemoveAllListeners();
			newToggle.interactable = enabled;
			if (enabled)
			{
				newToggle.isOn = (num == (byte)this._currentRpgClass);
				this.SetToggleSelectionAnimation(newToggle, newToggle.isOn);
				newToggle.onValueChanged.AddListener(delegate(bool isOn)
					                                     {
						                                     if (isOn)
						                                     {
							                                     ERPGClass value = (ERPGClass)(byte)newToggle.GetComponent<CreateCharacterSelectorButton>().Id;
							                                     this.SetRpgClass(value, false, true);
						                                     }
						                                     // Runs for both on and off, so a toggle losing
						                                     // selection also drops its highlight.
						                                     this.SetToggleSelectionAnimation(newToggle, isOn);
					                                     });
			}
		}
	}

	/// <summary>
	/// Requires parent to have a child at index. Without a label only the Id is set; with one, the
	/// selector button also gets the localization key and the icon.
	/// </summary>
	private Toggle InitializeToggle(Transform parent, int index, int id, string label, Sprite icon)
	{
		Transform child = parent.GetChild(index);
		if (label != null)
		{
			child.GetComponent<CreateCharacterSelectorButton>().Initialize(id, label, icon);
		}
		else
		{
			child.GetComponent<DefaultButtonViewImpl>().Id = id;
		}
		Toggle component = child.GetComponent<Toggle>();
		return component;
	}

	private bool IsRpgClassEnabled(int classId)
	{
		IList<ERPGClass> validClasses = CreateCharacterView.VALID_RPG_CLASSES_BY_RACE[this._currentRace];
		return validClasses.Contains((ERPGClass)(byte)classId);
	}

	/// <summary>
	/// Reacts only to the toggle turning on, and reads the id from the group's selected toggle. If
	/// the login is untouched, male uses the stored default as is (even null), while female asks
	/// for a generated name when none is stored yet.
	/// </summary>
	private void OnChangeGender(bool isOn)
	{
		if (isOn)
		{
			int id = this.GenderSelector.GetSelectedToggle().GetComponent<DefaultButtonViewImpl>().Id;
			EGender gender = (EGender)(byte)id;
			this.SetGender(gender, true);
			this.InitializeRaceToggles();
			if (!this._loginManualChanged)
			{
				if (gender == EGender.MALE)
				{
					this.LoginText.text = this._maleDefaultLogin;
				}
				else if (this._femaleDefaultLogin != null)
				{
					this.LoginText.text = this._femaleDefaultLogin;
				}
				else
				{
					this.OnNeedGenerateLoginEventHandle(gender);
				}
			}
		}
	}

	/// <summary>
	/// Each loaded model is turned to a yaw of 160 degrees and placed at z = -0.73, then the
	/// loading indicator is hidden.
	/// </summary>
	private void OnCharacterLoaded(AbstractCharacter character)
	{
		Quaternion q = character.rotation;
		q.eulerAngles = new Vector3(0f, 160f, 0f);
		character.rotation = q;
		character.position = new Vector3(0f, 0f, -0.73f);
		this.HideIndicator();
	}

	private void OnLoginTextChange(string arg0)
	{
		this._loginManualChanged = true;
	}

	private void OnRecreateCharacter(AbstractCharacter character)
	{
	}

	/// <summary>
	/// needUpdateModel is false because SetRace starts its own preview rebuild right after this
	/// call.
	/// </summary>
	private void SetDefaultClass(ERaces race)
	{
		IList<ERPGClass> validClasses = CreateCharacterView.VALID_RPG_CLASSES_BY_RACE[race];
		ERPGClass value = validClasses[0];
		this.SetRpgClass(value, false, false);
	}

	/// <summary>
	/// A real gender change clears the engine and rebuilds the preview with asset bundles unloaded.
	/// </summary>
	private void SetGender(EGender gender, bool needUpdateModel)
	{
		if (gender != this._currentGender)
		{
			this._currentGender = gender;
			if (needUpdateModel)
			{
				this._characterWearEngine.Clear();
				base.StartCoroutine(this.UpdateCharacterPreview(this._currentGender, this._currentRace, this._currentRpgClass, true));
			}
		}
	}

	/// <summary>
	/// Runs when forced, when the race changes, or for the zero value, which becomes RACE_HUMAN. It
	/// resets the class to the race's default, shows the race text and starting ability, and starts
	/// one preview rebuild.
	/// </summary>
	private void SetRace(ERaces value, bool forceUpdate)
	{
		if (forceUpdate || (byte)value == 0 || value != this._currentRace)
		{
			if ((byte)value == 0)
			{
				value = ERaces.RACE_HUMAN;
			}
			this._currentRace = value;
			this.SetDefaultClass(value);
			ResourceStrings.LocalizeText(this.DescriptionCaptionText, "character.races." + (int)value);
			ResourceStrings.LocalizeText(this.DescriptionContentText, "character.races.descriptions." + (int)value);
			// Three spaces indent the first line of the localized description; the class text gets
			// the same treatment.
			this.DescriptionContentText.text = "   " + this.DescriptionContentText.text;
			int num = CreateCharacterView.START_RACE_ABILITIES[this._currentRace];
			StringBuilder stringBuilder = new StringBuilder();
			// Builds the skill name, a line break, and the level-1 mastery name in parentheses.
			stringBuilder.Append(ResourceStrings.GetSkillName(num)).Append("\n(").Append(ResourceStrings.GetMasteryLevelName(1)).Append(")");
			this.StartAbilityValue.Initialize(new IconWithDescriptionData(num, AtlasUtils.GetSquareSkillIcon(num), 1, true, stringBuilder.ToString()));
			this.StartAbilityValue.InteractiveIcon.SetFrameColor(Color.white);
			this.StartAbilityValue.SkillId = num;
			this.StartAbilityValue.Level = 1;
			base.StartCoroutine(this.UpdateCharacterPreview(this._currentGender, this._currentRace, this._currentRpgClass, false));
		}
	}

	/// <summary>
	/// Step2 forces this with the unchanged class so the description switches from race text to
	/// class text without rebuilding the model.
	/// </summary>
	private void SetRpgClass(ERPGClass value, bool forceUpdate, bool needUpdateModel)
	{
		if (forceUpdate || value != this._currentRpgClass)
		{
			this._currentRpgClass = value;
			ResourceStrings.LocalizeText(this.DescriptionCaptionText, "character.params.class." + (int)value);
			ResourceStrings.LocalizeText(this.DescriptionContentText, "character.params.class.descriptions." + (int)value);
			this.DescriptionContentText.text = "   " + this.DescriptionContentText.text;
			if (needUpdateModel)
			{
				base.StartCoroutine(this.UpdateCharacterPreview(this._currentGender, this._currentRace, this._currentRpgClass, false));
			}
		}
	}

	/// <summary>
	/// When returning from step 2 the previous step is above 0, so SetRace is forced and the
	/// description goes back to race text even though the race is unchanged.
	/// </summary>
	private void Step1()
	{
		int currentStep = this._currentStep;
		this._currentStep = 1;
		this.UpdateNavigationButtons();
		this.ChangeControlsVisability();
		Camera.main.GetComponent<Animator>().SetInteger("logon_step", 1);
		ResourceStrings.LocalizeText(this.StepCaptionText, "gui.create_new_character.caption_step_1");
		this.SetRace(this._currentRace, currentStep > 0);
		this.InitializeRaceToggles();
	}

	private void Step2()
	{
		this._currentStep = 2;
		this.UpdateNavigationButtons();
		this.ChangeControlsVisability();
		Camera.main.GetComponent<Animator>().SetInteger("logon_step", 2);
		ResourceStrings.LocalizeText(this.StepCaptionText, "gui.create_new_character.caption_step_2");
		this.SetRpgClass(this._currentRpgClass, true, false);
		this.InitializeRpgClassToggles();
	}

	private void Step3()
	{
		this._currentStep = 3;
		this.UpdateNavigationButtons();
		this.ChangeControlsVisability();
		Camera.main.GetComponent<Animator>().SetInteger("logon_step", 3);
		ResourceStrings.LocalizeText(this.StepCaptionText, "gui.create_new_character.caption_step_3");
	}

	/// <summary>
	/// Shows the indicator and removes the old preview. When bundles are unloaded it yields one
	/// frame before and one after the unload. It then adds a new character with the next negative
	/// id and the gender and class wear; OnCharacterLoaded hides the indicator. The race, gender
	/// and class arguments are taken when the coroutine starts.
	/// </summary>
	private IEnumerator UpdateCharacterPreview(EGender gender, ERaces race, ERPGClass rpgClass, bool unloadResourceBundles)
	{
		this.ShowIndicator();
		if (this._currentCharacter != null)
		{
			this._characterWearEngine.RemoveCharacter(this._currentCharacter);
			this._currentCharacter = null;
		}
		if (unloadResourceBundles)
		{
			yield return null;
			AssetLoader.Instance.UnloadAllAssetbundlesOnNewSceneLoaded();
			yield return null;
		}
	    _characterIdCounter--;
		this._currentCharacter = new PlayerCharacter(_characterIdCounter, string.Empty, 0, gender, race, string.Empty, 1, string.Empty);
		// GetWear returns null for a pair it does not hold; every gender and class in the arrays
		// above is registered there.
		IList<InventorySlotMessage> slots = CreateCharacterWearSelector.GetWear(new WearKey(gender, rpgClass));
		this._characterWearEngine.AddCharacter(this._currentCharacter, EPriority.NORMAL, slots);
	}

	private void UpdateNavigationButtons()
	{
		// On step 3 the Forward button reads "play", and pressing it submits; on other steps it
		// reads "next".
		ResourceStrings.LocalizeText(this.ForwardButton.GetComponentInChildren<Text>(), (this._currentStep == 3) ? "gui.create_new_character.navigate_buttons.forward.play" : "gui.create_new_character.navigate_buttons.forward.next");
	}

	private void ShowIndicator()
	{
		// The indicator is created once, placed as the first child of the main canvas so other
		// canvas children draw over it, and reused afterwards.
		if (this._loadingIndicator == null)
		{
			this._loadingIndicator = Instantiate<GameObject>(VisualPrefabsHolder.Instance.LoadingIndicator);
			this._loadingIndicator.transform.SetParent(this._mainCanvas.transform, false);
			this._loadingIndicator.transform.SetAsFirstSibling();
		}
		this._loadingIndicator.SetActive(true);
	}

	private void HideIndicator()
	{
		if (this._loadingIndicator != null)
		{
			this._loadingIndicator.SetActive(false);
		}
	}
}
