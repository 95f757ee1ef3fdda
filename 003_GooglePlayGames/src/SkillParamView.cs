/*
 * Shows one skill parameter row: Init picks the icon for the parameter type, sets the value text
 * and registers a hint keyed by that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillParamView : MonoBehaviour
{
    [SerializeField]
    protected Text valueText;

    [SerializeField]
    protected Image image;

    [SerializeField]
    public Text UpgradeButtonText;

    public void Init(EActionParamIconType type, string value)
    {
        image.sprite = AtlasUtils.GetActionParamIcon(type);
        valueText.text = value;
        HintManager.InitHint(gameObject, EHintType.ACTION_PARAM, (int)type, 0);
    }
}
