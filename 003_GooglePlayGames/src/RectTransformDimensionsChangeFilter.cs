/*
 * Reduces Unity's repeated RectTransform size callbacks to one notification per settled size. A
 * new positive size starts a coroutine that waits one frame and compares the rect with the
 * recorded size. On a mismatch it records the new size and checks again at once, and it raises the
 * event only when the two agree. If the event fires with no subscribers, each later subscriber is
 * notified when added.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class RectTransformDimensionsChangeFilter : UIBehaviour
{
    public event Action OnTransformDimensionsChange
    {
        add
        {
            lock (_lockObj)
            {
                InternalOnTransformDimensionsChange += value;
                if (_needNotifyAfterAdd)
                {
                    FireInternalOnTransformDimensionsChange();
                }
            }
        }
        remove
        {
            lock (_lockObj)
            {
                InternalOnTransformDimensionsChange -= value;
            }
        }
    }

    private event Action InternalOnTransformDimensionsChange;

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();

        // While a check is pending, further callbacks are dropped; the pending check reads the
        // current rect anyway.
        if (_waitForCoroutine)
        {
            return;
        }

        Rect rect = RectTransform.rect;

        float width = rect.width;
        float height = rect.height;
        // Zero or negative sizes are ignored, so Width and Height keep the last positive size.
        if (Mathf.Approximately(width, 0) || Mathf.Approximately(height, 0) || width < 0 || height < 0)
        {
            return;
        }
        if (Mathf.Approximately(_calculatedWidth, width) && Mathf.Approximately(_calculatedHeight, height))
        {
            return;
        }
        _calculatedWidth = width;
        _calculatedHeight = height;
        _waitForCoroutine = true;

        // On an inactive object no coroutine starts; OnEnable starts the pending check.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ValidateEndOfLayout(true));
        }
    }

    /// <summary>
    /// A check that was pending while the object was inactive, or that stopped with it, runs again.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (_waitForCoroutine)
        {
            StartCoroutine(ValidateEndOfLayout(true));
        }
    }

    private IEnumerator ValidateEndOfLayout(bool needWait)
    {
        if (needWait)
        {
            yield return null;
        }

        Rect rect = RectTransform.rect;

        float width = rect.width;
        float height = rect.height;
        if (Mathf.Approximately(_calculatedWidth, width) && Mathf.Approximately(_calculatedHeight, height))
        {
            _waitForCoroutine = false;
            FireInternalOnTransformDimensionsChange();
        }
        else
        {
            _calculatedWidth = width;
            _calculatedHeight = height;

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(ValidateEndOfLayout(false));
            }
        }
    }

    public float Width
    {
        get { return _calculatedWidth; }
    }

    public float Height
    {
        get { return _calculatedHeight; }
    }

    protected virtual void FireInternalOnTransformDimensionsChange()
    {
        Action handler = InternalOnTransformDimensionsChange;
        if (handler != null)
        {
            handler();
        }
        else
        {
            _needNotifyAfterAdd = true;
        }
    }

    private  RectTransform RectTransform
    {
        // The cast result is cached after the first access.
        get { return _transform ?? (_transform = (RectTransform) transform); }
    }

    private bool _waitForCoroutine = false;
    private RectTransform _transform;

    private bool _needNotifyAfterAdd;
    /// <summary>
    /// Starting at -1 makes the first positive size always count as a change.
    /// </summary>
    private float _calculatedWidth = -1;
    private float _calculatedHeight = -1;

    private readonly object _lockObj = new object();
}
