/*
 * Animation item that finishes once more than one second has passed since it was created;
 * AnimationProcessor queues one to pause between rounds.
 */
using UnityEngine;

public class DummyWaitAnimationItem : AnimationItem
{
    private readonly float _startTime;
    public DummyWaitAnimationItem(AnimationGroup group, AbstractCharacter source, AbstractCharacter target, string animationName, int life, AnimationItemType animationType)
        : base(group, source, target, animationName, life, animationType)
    {
        _startTime = Time.time;
    }

    /// <summary>
    /// Built through the target-only base constructor with a null target, so it has no group,
    /// source or child list.
    /// </summary>
    public DummyWaitAnimationItem() : base((AbstractCharacter)null)
    {
        _startTime = Time.time;
    }

    public override bool Done
    {
        get { return Time.time - _startTime > 1f; }
    }
}
