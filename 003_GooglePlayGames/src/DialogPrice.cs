/*
 * Shows one price entry made of an icon sprite and a value text. It can be filled for a currency
 * (with an optional hint), or for experience, an action cost or a gold orb. Icon and text come
 * from the serialized references when they are assigned; otherwise they come from children named
 * "Icon" and "Value", found once and cached. Each Initialize variant sets the icon first and then
 * the text. UpdateValue only rewrites the text, so it can refresh an entry that was set up
 * earlier.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogPrice : MonoBehaviour
{
	private Image _icon;
	private Text _valueTxt;

	[SerializeField]
	protected Image CurrencyIcon;
	[SerializeField]
	protected Text ValueText;

	/// <summary>
	/// The serialized reference wins. The child lookup runs only on the first access while it is
	/// unassigned, and its result is kept in _icon.
	/// </summary>
	private Image IconImage
	{
		get { return CurrencyIcon != null ? CurrencyIcon : (_icon ?? (_icon = transform.Find("Icon").GetComponent<Image>())); }
	}

	public Text Text
	{
		get { return ValueText != null ? ValueText : (_valueTxt ?? (_valueTxt = transform.Find("Value").GetComponent<Text>())); }
	}

	public virtual void Initialize(ECurrencyType currency, int value, bool addHint)
	{
		Sprite icon = LoadSprite(currency);

		IconImage.sprite = icon;
		UpdateValue(value);

		if (addHint)
		{
			HintManager.InitHint(gameObject, EHintType.CURRENCY, (int)currency);
		}
	}

	protected virtual Sprite LoadSprite(ECurrencyType currency)
	{
		return AtlasUtils.GetCurrency(currency);
	}

	public virtual void Initialize(ECurrencyType currency, float value, bool addHint)
	{
		Sprite icon = LoadSprite(currency);

		IconImage.sprite = icon;
		UpdateValue(value);

		if (addHint)
		{
			HintManager.InitHint(gameObject, EHintType.CURRENCY, (int)currency);
		}
	}

	/// <summary>
	/// Float values go through ResourceStrings.FloatToString, while the int overload uses plain
	/// ToString, so an int 5 shows as "5".
	/// </summary>
	public virtual void UpdateValue(float value)
	{
		Text.text = ResourceStrings.FloatToString(value);
	}

	public virtual void UpdateValue(int value)
	{
		Text.text = value.ToString();
	}

	public void InitializeAsExperience(int value)
	{
		Sprite icon = AtlasUtils.GetCharacterParam(ECharacterParamType.EXPERIENCE);

		IconImage.sprite = icon;
		// Shown with a leading plus, so 150 becomes "+150".
		Text.text = "+" + value;
		HintManager.InitHint(gameObject, EHintType.PARAMS, 24);
	}

	public void InitializeAsManaCost(int value, Color32? color)
	{
		Sprite icon = AtlasUtils.GetManaIcon25x25();

		FillData(value, color, icon);
	}

	public void InitializeAsStaminaCost(int value, Color32? color)
	{
		Sprite icon = AtlasUtils.GetStaminaCostIcon25x25();

		FillData(value, color, icon);
	}

	public void InitializeAsExpowerCost(int value, Color32? color)
	{
		Sprite icon = AtlasUtils.GetExpowerCostIcon25x25();

		FillData(value, color, icon);
	}

	public void InitializeAsGoldOrb(int value, Color32? color)
	{
		Sprite icon = AtlasUtils.GetGoldOrbSprite40x40();

		// Restyles ValueText directly (white text, black outline, gradient off, size 35) before
		// FillData writes the number. These changes stay on the object for later calls.
		ValueText.GetComponent<Gradient>().enabled = false;
		ValueText.GetComponent<Outline>().effectColor = Color.black;
		ValueText.color = Color.white;
		ValueText.fontSize = 35;

		FillData(value, color, icon);
	}

	private void FillData(int value, Color32? color, Sprite sprite)
	{
		IconImage.sprite = sprite;
		Text.text = value.ToString();
		
		// A null color keeps the text's current color.
		if (color != null)
		{
			Text.color = (Color32)color;
		}
	}
}
