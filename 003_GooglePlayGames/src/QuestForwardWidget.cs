/*
 * Shows one quest answer option: its text, indented by four spaces, and a status icon taken from
 * ForwardIcon, or from 0 when it has no value. Id exposes the option's ForwardId.
 */
using Transport.Messages.Responses.Quest.Dialog;
using UnityEngine;
using UnityEngine.UI;

public class QuestForwardWidget : MonoBehaviour, IWidget<QuestForward>, IButtonView
{

	[SerializeField]
	protected Text content;
    [SerializeField]
    protected Image StatusImage;

	private QuestForward _data;

	public void Initialize (QuestForward data)
	{
		_data = data;
		content.text = "    " + data.ForwardText;
	    StatusImage.sprite = AtlasUtils.GetQuestForwardIcon((EForwardIcon)data.ForwardIcon.GetValueOrDefault());
	}

    public int Id { get { return _data.ForwardId; } }
}
