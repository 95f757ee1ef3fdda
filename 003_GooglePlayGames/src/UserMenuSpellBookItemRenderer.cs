/*
 * Shows a single spell-book entry: a spell icon with its side and rarity, or a dodge icon, plus
 * the entry's name. Assigning Data drives everything; a null value hides the row and clears the
 * icon, and the optional button reports clicks through FireItemClick.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserMenuSpellBookItemRenderer : ItemRenderer<UserMenuSpellBookPanelContentDto>
{
    private UserMenuSpellBookPanelContentDto _data;

    [SerializeField] protected InteractiveIcon Icon;
    [SerializeField] protected Text NameText;
    [SerializeField] protected Sprite StandardSprite;
    [SerializeField] protected Sprite WhiteMagicSprite;
    [SerializeField] protected Sprite BlackMagicSprite;
    [SerializeField] protected Sprite AstralMagicSprite;
    [SerializeField] protected Sprite DodgeSprite;
    [SerializeField] protected Button Button;

    protected void Awake()
    {
        if (Button != null)
        {
            Button.onClick.AddListener(FireItemClick);
        }
    }

    public override UserMenuSpellBookPanelContentDto Data
    {
        get { return _data; }
        set
        {
            // Reassigning the same non-null object skips the redraw; null always passes so the row
            // is hidden.
            if (value != null && ReferenceEquals(_data, value))
            {
                return;
            }

            _data = value;

            if (_data != null)
            {
                UpdateView(_data);
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
                Icon.Clear();
            }
        }
    }


    private void UpdateView(UserMenuSpellBookPanelContentDto data)
    {
        // Every content type except dodges is cast to ESpellSide for the spell icon. Only spells
        // colour the name by rarity, so a dodge row keeps whatever name colour the text already
        // had.
        if (data.ContentType != UserMenuSpellBookPanelContentResolver.EUserMenuSpellBookSelectionButton.DODGES)
        {
            InteractiveIconUtils.LoadSpellIcon(Icon, data.Id, data.Rarity,(ESpellSide) data.ContentType, data.CanUse, StandardSprite, WhiteMagicSprite, BlackMagicSprite, AstralMagicSprite);
            NameText.color = ThingsHelper.GetTextColorByRarity(data.Rarity);
        }
        else
        {
            InteractiveIconUtils.LoadDodgeIcon(Icon, data.SubId, DodgeSprite);
        }

        NameText.text = data.Name;
    }
}
