/*
 * Widget with a selectable Button and Select and Deselect calls.
 */
using UnityEngine.UI;

public interface ISelectableWidget<T> : IWidget<T>, IButtonView
{
	Button SelectableButton { get; }
	void Select();
	void Deselect();
}
