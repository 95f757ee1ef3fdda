/*
 * Base for item filters: subclasses decide per item in IsItemValid and call
 * FireOnFilterChangeEvent so listeners re-filter.
 */
using System;
using UnityEngine;

public abstract class BaseFilter<T> : MonoBehaviour, IItemFilter<T>
{
    public event Action OnFilterChange;

    public abstract bool IsItemValid(T item);

    protected void FireOnFilterChangeEvent()
    {
        if (OnFilterChange != null)
        {
            OnFilterChange();
        }
    }
}
