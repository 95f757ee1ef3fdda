/*
 * Widget manager for quest forwards that adds a click listener to each new widget's Button and
 * passes the clicked forward's data to ForwardClickEvent; Clear also drops every subscriber.
 */
using System;
using Transport.Messages.Responses.Quest.Dialog;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class QuestForwardWidgetManager : WidgetManager<QuestForwardWidget, QuestForward>
{
    public event Action<QuestForward> ForwardClickEvent;

    public override void Clear()
    {
        base.Clear();
        ForwardClickEvent = null;
    }

    public override GameObject Add(QuestForward data)
    {
        var widget = base.Add(data);

        var button = widget.GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            // The event is read at click time, so subscribers added after Add still get clicks,
            // and the null check covers Clear having emptied it.
            if (ForwardClickEvent != null)
            {
                ForwardClickEvent(data);
            }
        });

        return widget;
    }
}
