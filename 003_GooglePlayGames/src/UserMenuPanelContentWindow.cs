/*
 * Panel content window that always asks for a background screenshot maker, builds it by
 * instantiating a prefab, and destroys that instance on release. Awake also stores the most
 * recently awakened window in a static field for global access.
 */
using UnityEngine;

public class UserMenuPanelContentWindow : BasePanelContentWindow
{
    [SerializeField]
    protected GameObject UserMenuBackgroundPrefab;

    protected override bool IsNeedBackgroundScreenshotMaker()
    {
        return true;
    }

    protected override BackgroundScreenshotMaker GetBackgroundScreenshotMaker()
    {
        var background = Instantiate(UserMenuBackgroundPrefab);
        // Returns null if the prefab has no BackgroundScreenshotMaker component.
        return background.GetComponent<BackgroundScreenshotMaker>();
    }

    protected override void ReleaseBackgroundScreenshotMaker(BackgroundScreenshotMaker backgroundScreenshotMaker)
    {
        // Unity's == treats destroyed objects as null, so release is skipped when the instance is
        // already gone.
        if (backgroundScreenshotMaker != null && backgroundScreenshotMaker.gameObject != null)
        {
            Destroy(backgroundScreenshotMaker.gameObject);
        }
    }

    private static UserMenuPanelContentWindow _instance;

    public static UserMenuPanelContentWindow Instance
    {
        get { return _instance; }
    }

    protected override void Awake()
    {
        base.Awake();
        // Each new window's Awake overwrites this, so Instance returns the latest one.
        _instance = this;
    }
}
