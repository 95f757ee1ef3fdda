/*
 * A modal dialog with a close button, which does not auto-close and keeps content panels under one
 * parent, found by the id given when they are added.
 */
using UnityEngine;

public class BasePanelContentWindow : BaseModalDialogWithCloseButton<object>
{
    [SerializeField] protected Transform PanelParent;

    protected override void InitializeDialog(object dialogParams)
    {
    }

    public void AddPanel(StandardContentWindowPanel panel, int panelId)
    {
        panel.PanelId = panelId;
        panel.transform.SetParent(PanelParent, false);
    }

    public StandardContentWindowPanel GetPanel(int panelId)
    {
        // Linear scan in child order; the first panel with a matching id wins, and every child is
        // expected to carry a StandardContentWindowPanel.
        foreach (Transform child in PanelParent)
        {
            var panel = child.GetComponent<StandardContentWindowPanel>();
            if (panel.PanelId == panelId)
            {
                return panel;
            }
        }
        return null;
    }

    public void RemovePanel(int panelId)
    {

        var panel = GetPanel(panelId);
        if (panel != null)
        {
            // Unity destroys the object at the end of the frame, so GetPanel can still find it
            // until then.
            Destroy(panel.gameObject);
        }
    }

    protected override bool IsAutoCloseDialog()
    {
        return false;
    }
}
