/*
 * Window contract: creation, destruction and close-button events, an initialized flag, its own
 * Canvas, and Close.
 */
using System;
using UnityEngine;

public interface IWindowBase {

    event System.Action OnCreationComplete;

    event System.Action OnDestroyEvent;

    event Action OnButtonCloseClickHandler;

    bool IsInit { get; }

    Canvas WindowOwnCanvas { get; }

    void Close();

}
