/// <summary>
/// Keeps at most one helper dialog in a static field. Asking for a different kind closes the
/// current helper first, while a helper of the same kind is re-initialised with the new data
/// without being shown again. The big helper is created with true and the small one with false as
/// DialogFactory's last argument. Hide closes the helper and forgets it.
/// </summary>
public class HelperFactory
{
	private static HelperBase _helper;

	public static HelperBase ShowBigHelper(HelperData data)
	{
		if (_helper != null && !(_helper is HelperBig))
		{
			DestroyHelperWindow();
		}
		if (_helper == null)
		{
			_helper = DialogFactory.ShowHelperPanel(data, EHelperType.Big, true);
		}
		else
		{
			_helper.InitializeDialogWithoutShow(data);
		}
		return _helper;
	}

	public static HelperBase ShowSmallHelper(HelperData data)
	{
		if (_helper != null && !(_helper is HelperSmall))
		{
			DestroyHelperWindow();
		}
		if (_helper == null)
		{
			_helper = DialogFactory.ShowHelperPanel(data, EHelperType.Small, false);
		}
		else
		{
			_helper.InitializeDialogWithoutShow(data);
		}
		return _helper;
	}

	public static void Hide()
	{
		if (_helper != null)
		{
			DestroyHelperWindow();
		}		
	}

	private static void DestroyHelperWindow()
	{
		_helper.Close();
		_helper = null;
	}
}
