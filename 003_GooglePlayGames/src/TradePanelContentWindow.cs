/// <summary>
/// Trade window that turns on a background screenshot maker, taken from its own GameObject.
/// </summary>
public class TradePanelContentWindow : BasePanelContentWindow
{
    protected override bool IsNeedBackgroundScreenshotMaker()
    {
        return true;
    }

    protected override BackgroundScreenshotMaker GetBackgroundScreenshotMaker()
    {
        // GetComponent returns null when the GameObject has no BackgroundScreenshotMaker.
        return GetComponent<BackgroundScreenshotMaker>();
    }
}
