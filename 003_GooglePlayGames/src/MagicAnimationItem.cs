/*
 * Simple animation item whose start step plays the source's combat sound for the animation name
 * instead of spawning the critical-hit prefab, so critical hits on it show no prefab.
 */
using UnityEngine;

public class MagicAnimationItem : SimpleAnimationItem
{
    public MagicAnimationItem(AnimationGroup group, AbstractCharacter source, AbstractCharacter target, string animationName, int life, AnimationItemType animationType)
        : base(group, source, target, animationName, life, animationType)
    {
    }

    protected override void StartKritVisualEffect()
    {
        Source.PlayCombatSound(GetAnimationName());
    }
}
