/*
 * Widget showing one monster counter: its name, a progress bar, and text such as "3/10" for
 * Counter 3 of Max 10.
 */
using UnityEngine;
using UnityEngine.UI;
using Transport.Messages.Responses.Quest.Faces;

public class QuestCounter : MonoBehaviour, IWidget<MonsterCounterMessage>
{
	[SerializeField]
	protected Text CounterCaption;
	[SerializeField]
	protected BarIndicator Progress;
	[SerializeField]
	protected Text CounterText;
	
	public void Initialize(MonsterCounterMessage data)
	{
		CounterCaption.text = data.Name;
		Progress.SetProgress(data.Max, data.Counter);
		CounterText.text = data.Counter + "/" + data.Max;
	}

	public int Id { get { return 0; } }
}
