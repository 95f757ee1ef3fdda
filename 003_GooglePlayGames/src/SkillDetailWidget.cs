/*
 * Fills one skill-detail entry from a hint response. It shows the localized description for the
 * requested ability, a caption naming the mastery level, and one parameter row for each cost,
 * recharge or duration value the message carries. Initialize drives all of this. Each value that
 * is present goes through AddParam, which builds a row from paramPrefab under paramContainer only
 * when the helper returns text for it.
 */
using Transport.Messages.Responses.Hints;
using UnityEngine;
using UnityEngine.UI;

public class SkillDetailWidget : MonoBehaviour, IWidget<DynamicHintResponseMessage>, IButtonView
{
    /// <summary>
    /// Id is the mastery level, not the ability id, and a null level reads as 0.
    /// </summary>
    public int Id
    {
        get
        {
            return data.Level.GetValueOrDefault();
        }
    }

    private DynamicHintResponseMessage data;

    [SerializeField]
    protected Text caption;

    [SerializeField]
    protected GameObject paramPrefab;
    
    [SerializeField]
    protected Transform paramContainer;

    [SerializeField]
    protected Text content;

    public void Initialize(DynamicHintResponseMessage data)
    {
        this.data = data;
        // The localization key is built from the request's ability id; for example, id 7 gives
        // abilities.ability7.description.
        string text = DynamicHintHelper.PrepareActionDescription(ResourceStrings.GetString("abilities.ability" + data.Request.Id + ".description"), data.ActionEffectMessage);
        content.text = text;
        caption.text = ResourceStrings.GetMasteryLevelName(data.Level.GetValueOrDefault());

        if (data.Staminacost != null)
        {
            AddParam(EActionParamIconType.STAMINA_COST, data.Staminacost.GetValueOrDefault());
        }

        if (data.Expowercost != null)
        {
            AddParam(EActionParamIconType.EXPOWER_COST, data.Expowercost.GetValueOrDefault());   
        }

        if (data.Recharge != null)
        {
            AddParam(EActionParamIconType.RECHARGE, data.Recharge.GetValueOrDefault());
        }

        // ActionEffectMessage is dereferenced without a null check, here and in the description
        // step, so the response must carry it.
        if (data.ActionEffectMessage.Duration != null)
        {
            AddParam(EActionParamIconType.DURATION, data.ActionEffectMessage.Duration.GetValueOrDefault());
        }
    }

    private void AddParam(EActionParamIconType type, int value)
    {
        var valueText = DynamicHintHelper.GetTextValue(type, value);
        // A null text from the helper means the value is not shown, so no row is instantiated for
        // it.
        if (valueText != null)
        {
            var paramGO = Instantiate(paramPrefab);
            var param = paramGO.GetComponent<SkillParamView>();
            param.Init(type, valueText);
            paramGO.transform.SetParent(paramContainer, false);
        }
    }
}
