/*
 * Arrow button at one end of the tab strip: Start gives it the tab skin and forwards Button clicks
 * as OnTabScrollButtonClick with itself as argument, which TabPanel handles by moving Scroll one
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabScrollButton : MonoBehaviour
{
    private bool _isLeft;

    [SerializeField]
    public Image Icon;

    public event OnTabScrollButtonClick OnTabScrollButtonClick;

    public void Start()
    {
        GetComponent<Image>().sprite = AtlasUtils.GetTabSkin(false);

        GetComponent<Button>().onClick.AddListener(
            () =>
            {
                FireTabScrollButtonClick(this);
            });
    }

    public bool IsLeft
    {
        get
        {
            return _isLeft;
        }

        set
        {
            // Also swaps Icon to AtlasUtils.GetTabScrollIcon for this side, so Icon must be
            // assigned before IsLeft is set.
            _isLeft = value;
            Icon.sprite = AtlasUtils.GetTabScrollIcon(_isLeft);
        }
    }

    protected virtual void FireTabScrollButtonClick(TabScrollButton button)
    {
        OnTabScrollButtonClick handler = OnTabScrollButtonClick;
        if (handler != null) handler(button);
    }

}
