/*
 * Adds single selection to WidgetManager. Clicking a widget's SelectableButton deselects the
 * previous widget, selects the clicked one and passes its Id to WidgetSelectedEvent. The listener
 * is attached after base initialisation, once per created widget.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectableWidgetManager<WidgetType, T> : WidgetManager<WidgetType, T> where WidgetType : MonoBehaviour, ISelectableWidget<T>
{
    #region interface

    public ISelectableWidget<T> SelectedWidget { get; private set; }

    protected override void InitializeWidget(WidgetType widget)
    {
        base.InitializeWidget(widget);
        widget.SelectableButton.onClick.AddListener(() =>
            {
                if (SelectedWidget != null)
                {
                    SelectedWidget.Deselect();
                }
                SelectedWidget = widget;
                SelectedWidget.Select();

                if (WidgetSelectedEvent != null)
                {
                    WidgetSelectedEvent(SelectedWidget.Id);
                }
            });
    }

    public Action<int> WidgetSelectedEvent;

    #endregion
}
