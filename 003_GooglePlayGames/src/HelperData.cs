/*
 * Message text and optional button types for a helper dialog; null buttons means the big helper
 * creates none.
 */
using System.Collections.Generic;

public class HelperData
{
	private string _text;
	private IList<EHelperButtonType> _buttons;

	public HelperData(string text, IList<EHelperButtonType> buttons = null)
	{
		_text = text;
		_buttons = buttons;
	}

	public string Text
	{
		get { return _text; }
	}

	public IList<EHelperButtonType> Buttons
	{
		get { return _buttons; }
	}
}
