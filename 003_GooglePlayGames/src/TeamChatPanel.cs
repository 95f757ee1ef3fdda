/*
 * Shows a team chat message and hands the panel's GameObject back through the Init callback after
 * 5 seconds or on Hide. Each Init raises counter, and a waiting coroutine fires only if no newer
 * Init has come since it began.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

using System;

public class TeamChatPanel : MonoBehaviour
{
    [SerializeField] protected Text MessageText;

    private Action<GameObject> finishCallback;
    private bool initialized;

    private int counter;

    public void OnEnable()
    {
        // Restarts the wait for the current message, since Unity stops a behaviour's coroutines
        // when its object is disabled.
        StartCoroutine(InvokeCallback(counter));
    }

    public void Start()
    {
        StartCoroutine(InvokeCallback(counter));
    }


    public void Init(string text, Action<GameObject> callback)
    {
        MessageText.text = text;
        finishCallback = callback;
        initialized = true;
        counter++;
        // A coroutine can start only on an active, enabled behaviour; otherwise OnEnable starts
        // the wait later.
        if (isActiveAndEnabled)
            StartCoroutine(InvokeCallback(counter));
    }

    public void Hide()
    {
        StartCoroutine(InternalHide());
    }

    private IEnumerator InternalHide()
    {
        // Waits one frame before releasing the panel.
        yield return null;
        initialized = false;
        finishCallback(gameObject);
    }

    private IEnumerator InvokeCallback(int c)
    {
        yield return new WaitForSeconds(5);
        // A false initialized means Hide or an earlier timeout has already released the panel.
        if (initialized && counter == c)
        {
            initialized = false;
            finishCallback(gameObject);
        }
    }
}
