
/// <summary>
/// Panel content window that turns off the background screenshot, returning false for the flag and
/// null for the maker.
/// </summary>
public class ThingGridDialogPanelContentWindow : BasePanelContentWindow
{
	protected override bool IsNeedBackgroundScreenshotMaker()
	{
		return false;
	}

	protected override BackgroundScreenshotMaker GetBackgroundScreenshotMaker()
	{
		return null;
	}
}
