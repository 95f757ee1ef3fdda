/*
 * Base item view holding a Data value; subclasses call FireItemClick to raise OnItemClickEvent
 * with themselves.
 */
using UnityEngine;

public class ItemRenderer<T> : MonoBehaviour, IItemRenderer<T>
{
    public event OnItemClick<T> OnItemClickEvent;

    public virtual T Data { get; set; }

    protected void FireItemClick()
    {
        if (OnItemClickEvent != null)
        {
            OnItemClickEvent(this);
        }
    }
}
