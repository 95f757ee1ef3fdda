/*
 * Groups selectable widgets into row containers of MaxColumns each, creating a new container under
 * the base parent whenever the current one is full.
 */
using UnityEngine;

public class TwoColumnSelectableWidgetManager : SelectableWidgetManager<SelectableCounteredIconWithDescription, IconWithDescriptionData>
{
    [SerializeField] protected GameObject ContainerPrefab;

    public int MaxColumns;

    private Transform currentParent;
    private int columnCount;

    protected override Transform GetParent()
    {
        // With MaxColumns 2, the first and second calls share a container, and the third sees a
        // count of 2 and starts a new one.
        if (columnCount == MaxColumns)
            currentParent = null;

        if (currentParent == null)
        {
            var obj = Instantiate(ContainerPrefab);
            obj.transform.SetParent(base.GetParent(), false);
            currentParent = obj.transform; 
            columnCount = 1;
        }
        else
        {
            columnCount++;
        }

        return currentParent;
    }
}
