using System;
using UnityEngine;

/// <summary>
/// Event dispatcher for chest animation of Egg dialogs
/// </summary>
public class ChestAnimationEventDispatcher : MonoBehaviour
{
    /// <summary>
    /// Raised from an animation event at the end of the chest animation.
    /// </summary>
    public event Action EndAnimationEvent;

    public void OnEndAnimationEvent()
    {
        if (EndAnimationEvent != null)
            EndAnimationEvent();
    }
}
