/*
 * Shows daily task progress widgets on a freshly generated MessageBox canvas for seven seconds,
 * then destroys itself and hands the canvas back.
 */
using UnityEngine;
using Transport.Messages.Responses.Gui.Dailytasks;

public class DailyTasksProgressWidgetManager : WidgetManager<DailyTasksProgressWidget, DailyTaskMessage>
{
    private GameObject _canvasGameObject;

    protected void Start()
    {
        Canvas canvas = CanvasFactory.GenerateCanvas(ECanvasType.MessageBox);
        _canvasGameObject = canvas.gameObject;
        // The CanvasGroup sits on the canvas's parent, and its visibility changer is asked to show
        // the panel.
        CanvasGroup tmpCanvasGroup = canvas.transform.parent.GetComponent<CanvasGroup>();
        transform.SetParent(canvas.transform, false);
        transform.SetAsLastSibling();
        tmpCanvasGroup.GetComponent<CanvasGroupVisibilityChanger>().Show();
        // Destroying after 7 seconds triggers OnDestroy, which releases the canvas.
        Destroy(this.gameObject, 7f);
    }

    protected override void InitializeWidget(DailyTasksProgressWidget widget)
    {
        base.InitializeWidget(widget);
        // Each widget moves to the front of the sibling list, so the latest one is laid out first.
        widget.transform.SetAsFirstSibling();
    }

    protected void OnDestroy()
    {
        CanvasFactory.ReleaseCanvas(ECanvasType.MessageBox, _canvasGameObject);
    }
}
