/*
 * Plays one animation on the target. The first Done poll runs Start, which shows the critical-hit
 * effect and caption, sets the animator parameter and registers the item with the source's event
 * handler, and then returns false. Later polls return true once the target is idle. Subclasses can
 * replace Start, StartAnimation or StartKritVisualEffect.
 */
using DG.Tweening;
using UnityEngine;

public class SimpleAnimationItem : AnimationItem
{
    /// <summary>
    /// When set, the animator parameter is set to this integer; otherwise it is set as a bool to
    /// true.
    /// </summary>
    public int? Parameter { get; set; }

    private bool _started;

    public SimpleAnimationItem(AnimationGroup group, AbstractCharacter source, AbstractCharacter target, string animationName, int life, AnimationItemType animationType)
        : base(group, source, target, animationName, life, animationType)
    {
    }

    protected virtual void Start()
    {
        StartKritVisualEffect();
        ShowEffectText();

        var name = GetAnimationName();

        StartAnimation(name);

        if (Source.CharacterAnimationEventHandler != null)
        {
            // The item registers with the source's handler even though the animation plays on the
            // target.
            Source.CharacterAnimationEventHandler.currentItem = this;
        }
        _started = true;
    }

    private void ShowEffectText()
    {
        // The caption is looked up by TargetUserId before any effect is checked, so a target is
        // needed even when no text is shown.
        var caption = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData.GetCharacterCaption(TargetUserId);
        string effectX = null;
        if (VisualEffect.HasValue)
        {
            switch (VisualEffect.Value)
            {
                case EAnimationVisualEffect.EVADE:
                    effectX = "combat.effect.evade";
                    break;
                case EAnimationVisualEffect.UVOROT:
                    effectX = "combat.effect.uvorot";
                    break;
                case EAnimationVisualEffect.DEFLECT_ARROWS:
                    effectX = "combat.effect.deflect";
                    break;
                // Block and shield block share one caption; effects not listed here show no text.
                case EAnimationVisualEffect.BLOCK:
                case EAnimationVisualEffect.SHIELD_BLOCK:
                    effectX = "combat.effect.block";
                    break;
            }
        }
        if (effectX != null)
        {
            caption.ShowEffectText(ResourceStrings.GetString(effectX));
        }
    }

    protected virtual void StartAnimation(string name)
    {
        // With no animator nothing is set, and IsIdle then reports idle, so the item finishes on
        // the next poll.
        if (Target.CharacterAnimator != null)
        {
            if (Parameter.HasValue)
            {
                Target.CharacterAnimator.SetInteger(name, Parameter.Value);
            }
            else
            {
                Target.CharacterAnimator.SetBool(name, true);
            }
        }
    }

    public override bool Done
    {
        get
        {
            if (!_started)
            {
                Start();
            }
            else
            {
                bool r = IsIdle(Target);
                return r;
            }
            // The first poll always returns false, so the item takes at least two polls to finish.
            return false;
        }
    }
}
