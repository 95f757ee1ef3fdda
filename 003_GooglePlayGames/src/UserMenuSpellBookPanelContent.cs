/*
 * Spell book panel with four toggles, for the white, black and astral magic schools and for
 * dodges. At Start it localizes their labels, assigns their sprites and routes each toggle's
 * onValueChanged into FireOnSelection. FireOnSelection raises OnSelectedButton and updates
 * _currentButton only when a toggle turns on for a button other than the current one, and on every
 * change it mirrors on or off onto the toggle's RoundButtonWithSelection highlight. Setting
 * CurrentButton clears all four highlights, switches the chosen toggle on and forces the event
 * even when that button is already current.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuSpellBookPanelContent : BaseGridContentPanel<UserMenuSpellBookPanelContentDto>
{
    public event Action<UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton> OnSelectedButton;

    [SerializeField]
    protected Text WhiteMagicLabelText;
    [SerializeField]
    protected Image WhiteMagicImage;
    [SerializeField]
    protected Toggle WhiteMagicToggle;
    [SerializeField]
    protected Text BlackMagicLabelText;
    [SerializeField]
    protected Image BlackMagicImage;
    [SerializeField]
    protected Toggle BlackMagicToggle;
    [SerializeField]
    protected Text AstralMagicLabelText;
    [SerializeField]
    protected Image AstralMagicImage;
    [SerializeField]
    protected Toggle AstralMagicToggle;
    [SerializeField]
    protected Text DodgesLabelText;
    [SerializeField]
    protected Image DodgesImage;
    [SerializeField]
    protected Toggle DodgesToggle;

    /// <summary>
    /// Starts at white magic, so a later unforced white selection raises no event.
    /// </summary>
    private UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton _currentButton = UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_WHITE;

    protected void Start()
    {
        ResourceStrings.LocalizeText(WhiteMagicLabelText, "magic.name.full_name.white");
        ResourceStrings.LocalizeText(BlackMagicLabelText, "magic.name.full_name.black");
        ResourceStrings.LocalizeText(AstralMagicLabelText, "magic.name.full_name.astral");
        // Unlike the three school labels, the dodges text is fetched and capitalized here instead
        // of through LocalizeText.
        DodgesLabelText.text = StringUtils.UpperFirstLetter(ResourceStrings.GetString("combat.gui.combatbutton.dodges"));

        WhiteMagicImage.sprite = AtlasUtils.GetUserMenuSpellSideSprite(ESpellSide.SPELL_SCHOOL_WHITE);
        BlackMagicImage.sprite = AtlasUtils.GetUserMenuSpellSideSprite(ESpellSide.SPELL_SCHOOL_BLACK);
        AstralMagicImage.sprite = AtlasUtils.GetUserMenuSpellSideSprite(ESpellSide.SPELL_SCHOOL_ASTRAL);
        DodgesImage.sprite = AtlasUtils.GetUserMenuDodgesSprite();

        // Listeners are attached in Start, so toggle changes before Start never reach
        // FireOnSelection.
        WhiteMagicToggle.onValueChanged.AddListener((isOn) => FireOnSelection(
            UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_WHITE, isOn));
        BlackMagicToggle.onValueChanged.AddListener((isOn) => FireOnSelection(
            UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_BLACK, isOn));
        AstralMagicToggle.onValueChanged.AddListener((isOn) => FireOnSelection(
            UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_ASTRAL, isOn));
        DodgesToggle.onValueChanged.AddListener((isOn) => FireOnSelection(
            UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.DODGES, isOn));
    }


    private void SetToggleSelection(Toggle toggle, bool isOn)
    {
        // Each toggle must carry a RoundButtonWithSelection component; otherwise the calls below
        // throw NullReferenceException.
        var toggleWithSelection = toggle.GetComponent<RoundButtonWithSelection>();
        if(isOn)
        {
            toggleWithSelection.SetSelection();
        }
        else
        {
            toggleWithSelection.ClearSelection();
        }
    }

    private void FireOnSelection(
        UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton selectionButton, bool isOn, bool force = false)
    {
        var toggle = GetToggle(selectionButton);

        // Turning off never raises the event. For example, with white current, black turning on
        // sets _currentButton to black and raises one event, while white turning off only clears
        // its highlight.
        if (isOn)
        {
            // force skips the duplicate check so the CurrentButton setter can re-announce the
            // current button.
            if (force || selectionButton != _currentButton)
            {
                _currentButton = selectionButton;
                FireSelectedButton(selectionButton);
            }
        }

        SetToggleSelection(toggle, isOn);
    }

    /// <summary>
    /// Returns null for any value outside the four handled members.
    /// </summary>
    private Toggle GetToggle(UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton selectionButton)
    {
        Toggle toggle = null;

        switch (selectionButton)
        {
            case UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_WHITE:
            {
                toggle = WhiteMagicToggle;
            } break;

            case UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_BLACK:
            {
                toggle = BlackMagicToggle;
            } break;

            case UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.SPELL_SCHOOL_ASTRAL:
            {
                toggle = AstralMagicToggle;
            } break;

            case UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.DODGES:
            {
                toggle = DodgesToggle;
            } break;
        }

        return toggle;
    }

    protected override BaseFilter<UserMenuSpellBookPanelContentDto> ContentFilter
    {
        get { return null; }
    }

    protected override string GetEmptyContentString(bool contentFiltered)
    {
        // The same key is returned whether or not content was filtered, because contentFiltered is
        // ignored.
        return "messages.usermenu.spellbook.emptypanelcontent";
    }

    public UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton CurrentButton
    {
        get { return _currentButton; }
        set
        {
            // All highlights are cleared first so that only the chosen button is highlighted
            // afterwards.
            SetToggleSelection(WhiteMagicToggle, false);
            SetToggleSelection(BlackMagicToggle, false);
            SetToggleSelection(AstralMagicToggle, false);
            SetToggleSelection(DodgesToggle, false);

            var toggle = GetToggle(value);
            // If the toggle was already on, this fires no onValueChanged, so the forced call below
            // is what raises the event and restores the cleared highlight.
            toggle.isOn = true;
            FireOnSelection(value, true, force:true);
        }
    }

    /// <summary>
    /// Virtual, so an override replaces raising OnSelectedButton for every selection.
    /// </summary>
    protected virtual void FireSelectedButton(UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton button)
    {
        // The local copy keeps the null check and the call on the same delegate instance.
        var handler = OnSelectedButton;
        if(handler != null)
        {
            handler(button);
        }
    }
}
