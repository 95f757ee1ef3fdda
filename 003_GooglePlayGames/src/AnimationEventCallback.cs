/*
 * Receives animation events through Callback and re-raises each to OnAnimationEvent subscribers,
 * doing nothing when none are attached.
 */
using UnityEngine;

public class AnimationEventCallback : MonoBehaviour
{
    public event OnAnimationEvent OnAnimationEvent;

    public void Callback(AnimationEvent animationEvent)
    {
        FireAnimationEvent(animationEvent);
    }

    private void FireAnimationEvent(AnimationEvent animationEvent)
    {
        OnAnimationEvent handler = OnAnimationEvent;
        if (handler != null) handler(animationEvent);
    }
}
