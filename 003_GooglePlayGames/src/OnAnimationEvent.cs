/*
 * Passes a Unity AnimationEvent on to a listener.
 */
using UnityEngine;

public delegate void OnAnimationEvent(AnimationEvent animationEvent);
