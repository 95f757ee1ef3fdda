using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Строка параметра в карточке характеристик персонажа
/// </summary>
public class CharacterParamRow : MonoBehaviour {

    [SerializeField]
    protected Image ParamImage;

    [SerializeField]
    protected Text ParamLabel;

    [SerializeField]
    protected Text ParamValue;

    public static readonly Color32 Transparent = new Color(0.0f, 0.0f, 0.0f, 0.0f);

    /// <summary>
    /// A negative index means transparent; otherwise odd and even rows alternate in color, so index
    /// 3 gets the odd color.
    /// </summary>
    private static Color32 GetRowColor(int index)
    {
        if (index < 0)
        {
            return Transparent;
        }
        return (index & 1) > 0 ? ColorConsts.ColoredRowsOddColor : ColorConsts.ColoredRowsEvenColor;
    }

    private static string GetParamKey(ECharacterParamType paramType)
    {
        switch (paramType)
        {
            case ECharacterParamType.STRENGTH:
                return "character.params.name.strength";
            case ECharacterParamType.DEXTERITY:
                return "character.params.name.dexterity";
            case ECharacterParamType.CONSTITUTION:
                return "character.params.name.constitution";
            case ECharacterParamType.INTELLIGENCE:
                return "character.params.name.intelligence";
            case ECharacterParamType.WISDOM:
                return "character.params.name.wisdom";
            case ECharacterParamType.LUCK:
                return "character.params.name.luck";
            case ECharacterParamType.REACTION:
                return "character.params.name.reaction";

            case ECharacterParamType.LEVEL:
                return "character.params.name.level";
			case ECharacterParamType.STAMINA:
				return "character.params.name.stamina";

            case ECharacterParamType.WHITE_MAGIC_PROTECTION:
                return "magic.name.white";
            case ECharacterParamType.BLACK_MAGIC_PROTECTION:
                return "magic.name.black";
            case ECharacterParamType.ASTRAL_MAGIC_PROTECTION:
                return "magic.name.astral";

            case ECharacterParamType.ARMOR:
                return "things.armor.armor";
            case ECharacterParamType.RANK:
                return "messages.usermenu.params.rank";

            case ECharacterParamType.DAMAGE:
                return "things.damage";
            case ECharacterParamType.RANGE:
                return "things.range";
            case ECharacterParamType.CAST_PROBABILITY:
                return "magic.probability";
            case ECharacterParamType.EFFECT_DURATION:
                return "magic.duration";
            case ECharacterParamType.MANA_COST:
                return "messages.shop.manacost";

            case ECharacterParamType.SCHOOL_MAGIC_WHITE:
            case ECharacterParamType.SCHOOL_MAGIC_BLACK:
            case ECharacterParamType.SCHOOL_MAGIC_ASTRAL:
                return "magic.school_label";
            case ECharacterParamType.RECHARGE:
                return "common.labels.recharge";

            // Types not listed here fall back to the key "unknown".
            default:
                return "unknown";
        }
    }

    /// <summary>
    /// Отображает строку параметра с указанными значениями
    /// </summary>
    /// <param name="paramType">Тип параметра</param>
    /// <param name="value">Значение параметра</param>
    /// <param name="index">Индекс строки в карточке (если индекс строки равен либо больше нуля - выполняется перекрашивание фона строки)
    /// В противном случае цвет фона не изменяется
    /// </param>
        /// <param name="paramLabel">Строковый ключ для параметра. Если не указан будет прочитан из словаря, определяемого paramType</param>
    /// <param name="additionalValue">Дополнительное значение</param>

    public virtual void Initialize(ECharacterParamRowType paramRowType, ECharacterParamType paramType, int value, int index, string paramLabel = null, int? additionalValue = null)
    {
        ParamImage.sprite = AtlasUtils.GetCharacterParam(paramType);

        if (ParamLabel != null)
        {
            ResourceStrings.LocalizeText(ParamLabel, paramLabel ?? GetParamKey(paramType));
        }

        // Инициализация цвета фона
        var background = GetComponent<Image>();
        if (background != null)
        {
            background.color = GetRowColor(index);
        }
        
        // In colored modes zero counts as positive; only ColoredParamWithSign adds a "+", and only
        // for values above 0.
        if ((paramRowType == ECharacterParamRowType.ColoredParamWithSign) || (paramRowType == ECharacterParamRowType.ColoredParamWithoutSign))
        {
            ParamValue.color = value >= 0 ? ColorConsts.PositiveParamColor : ColorConsts.NegativeParamColor;    
        }

        var strValue = value.ToString();

        if (paramRowType == ECharacterParamRowType.ColoredParamWithSign && value > 0)
        {
            ParamValue.text = "+" + strValue;
        }
        else
        {
            ParamValue.text = strValue;
        }

        // An additional value replaces the text with a range such as "5-9" and drops any sign set
        // above.
        if (additionalValue != null)
        {
            ParamValue.text = strValue + "-" + additionalValue;
        }

        HintManager.InitHint(gameObject, EHintType.PARAMS, (int)paramType);
    }

    /// <summary>
    /// Отображает строку параметра с указанными значениями
    /// </summary>
    /// <param name="paramType">Тип параметра</param>
    /// <param name="value">Значение параметра</param>
    /// <param name="index">Индекс строки в карточке (если индекс строки равен либо больше нуля - выполняется перекрашивание фона строки)
    /// В противном случае цвет фона не изменяется
    /// </param>
    /// <param name="paramLabel">Строковый ключ для параметра. Если не указан будет прочитан из словаря, определяемого paramType</param>
    /// <param name="additionalValue">Дополнительное значение</param>
    public virtual void Initialize(ECharacterParamType paramType, string value, int index, string paramLabel = null, int? additionalValue = null)
    {
        ParamImage.sprite = AtlasUtils.GetCharacterParam(paramType);

        if (ParamLabel != null)
        {
            ResourceStrings.LocalizeText(ParamLabel, paramLabel ?? GetParamKey(paramType));
        }

        // Инициализация цвета фона
        var background = GetComponent<Image>();
        if (background != null)
        {
            background.color = GetRowColor(index);
        }
        
        if (additionalValue != null)
        {
            ParamValue.text = value + "-" + additionalValue;
        }
        else
        {
            ParamValue.text = value;
        }

        HintManager.InitHint(gameObject, EHintType.PARAMS, (int)paramType);
    }
    
    public void IndicateAsRequired()
    {
        if (ParamLabel != null)
        {
            ParamLabel.color = ColorConsts.IndicateAsCantUseColor;
        }
        ParamValue.color = ColorConsts.IndicateAsCantUseColor;
    }

}
