/*
 * Plays an attack or other action of the source on the target as a state machine driven by
 * repeated Done polls. It waits until both characters are idle, then shows any caption and turns
 * the source toward the target. After the turn finishes it sets the weapon, attaches the target
 * effect, registers with the event handlers and sets the animator flag. It then waits for the
 * source to go idle again. The animator parameter comes from a visual effect handler chosen lazily
 * from VisualEffect and SubId, and the item only reports done when the group holds no wound items.
 */
using UnityEngine;

public class KickAnimationItem : AnimationItem
{
    /// <summary>
    /// Built on first access and then kept, so VisualEffect and SubId must be set before
    /// GetAnimationName or Done is first called.
    /// </summary>
    private BaseVisualEffectHandler _visualEffectHandler;
    /// <summary>
    /// Starts at WaitForIdle, the first enum member.
    /// </summary>
    private ItemState _state;
    public int SubId { get; set; }

    public KickAnimationItem(AnimationGroup group, AbstractCharacter source, AbstractCharacter target, string animationName, int life, AnimationItemType animationType) : base(group, source, target, animationName, life, animationType)
    {
    }

    public BaseVisualEffectHandler VisualEffectHandler
    {
        get
        {
            if (_visualEffectHandler == null)
            {
                EAnimationVisualEffect? ve = VisualEffect;
                if (ve.HasValue)
                {
                    switch (ve.Value)
                    {
                        case EAnimationVisualEffect.SPELL:
                            _visualEffectHandler = CreateSpellHandler();
                            break;
                        case EAnimationVisualEffect.ACTIVATE_DODGE:
                            _visualEffectHandler = CreateDodgeHandler();
                            break;
                        case EAnimationVisualEffect.DRINK:
                            _visualEffectHandler = new DrinkFlask(AnimationName, SubId);
                            break;
                        case EAnimationVisualEffect.THROW:
                            _visualEffectHandler = new ThrowFlask(AnimationName, SubId);
                            break;
                        default:
                            _visualEffectHandler = new BaseVisualEffectHandler(AnimationName, SubId);
                            break;
                    }
                }
                else
                {
                    _visualEffectHandler = new BaseVisualEffectHandler(AnimationName, SubId);
                }
            }
            return _visualEffectHandler;
        }
    }

    public override bool Done
    {
        get
        {
            // A missing or uninitialized source ends the item at once, skipping every stage.
            if (Source == null || !Source.Initialized)
            {
                return true;
            }
            if (_state == ItemState.WaitForIdle)
            {
                // Without a usable target the Start stage is skipped, so no caption is shown and
                // no turn happens.
                if (Target == null || !Target.Initialized)
                {
                    _state = ItemState.Rotating;
                }
                else if (IsIdle(Source) && IsIdle(Target))
                {
                    _state = ItemState.Start;
                }
            }
            switch (_state)
            {
                case ItemState.Start:
                    ShowAnimatedText(Target);
                    if (Target != null && Target.Initialized && !AbstractCharacter.IsCharacterGameObjectsIdentical(Source, Target))
                    {
                        var direction = Target.position - Source.position;
                        var look = Quaternion.LookRotation(direction);
                        // Only the yaw is used, truncated to whole degrees; a direction of (1, 0,
                        // 1) gives 45.
                        Source.RotateTo((int)look.eulerAngles.y);
                    }
                    _state = ItemState.Rotating;
                    break;
                case ItemState.Rotating:
                    if (Source.MoverState == MoverState.Idle)
                    {
                        _state = ItemState.Playing;
                        var eventHandler = Source.CharacterAnimationEventHandler;
                        if (Source is PlayerCharacter)
                        {
                            // The weapon comes from the hand that matches the group's action, with
                            // RIPOSTE using the right hand; non-player sources get no weapon.
                            if (Group.actionType == ActionType.LEFTHANDKICK)
                            {
                                var w = ((PlayerCharacter)Source).LeftHandWeapon;
                                eventHandler.sourceWeapon = w;
                            }
                            else if (Group.actionType == ActionType.RIGHTHANDKICK || Group.actionType == ActionType.RIPOSTE)
                            {
                                var w = ((PlayerCharacter)Source).RightHandWeapon;
                                eventHandler.sourceWeapon = w;
                            }
                        }
                        // The target effect is attached before the event handlers receive this
                        // item and before the animator flag is set.
                        MakeTargetAnimation();
                        eventHandler.currentItem = this;
                        if (Target != null && Target.Initialized)
                        {
                            eventHandler = Target.CharacterAnimationEventHandler;
                            // Both characters' handlers point at this item, so animation events
                            // from either one can reach it.
                            eventHandler.currentItem = this;
                        }
                        var animationName = GetAnimationName();
                        // A null name, as produced by the default dodge handler, sets no animator
                        // flag, and the item just waits for the source to be idle.
                        if (animationName != null)
                        {
                            Source.CharacterAnimator.SetBool(animationName, true);
                        }
                    }
                    break;
                case ItemState.Playing:
                    if (IsIdle(Source))
                    {
                        if (Source is PlayerCharacter)
                        {
                            var eventHandler = Source.CharacterAnimationEventHandler;
                            eventHandler.sourceWeapon = null;
                        }
                        // The weapon is cleared on every poll once the source is idle; the item
                        // keeps returning false while the group's wound list is non-empty.
                        return Group.wounds == null || Group.wounds.Count == 0;
                    }
                    break;
            }
            return false;
        }
    }

    private void ShowAnimatedText(AbstractCharacter abstractCharacter)
    {
        string effectText = null;
        if (VisualEffect.HasValue)
        {
            switch (VisualEffect.Value)
            {
                case EAnimationVisualEffect.ACTIVATE_DODGE:
                    // The caption key is built from SubId, e.g. SubId 3 reads
                    // "dodges.dodge3.name".
                    effectText = ResourceStrings.GetString("dodges.dodge" + SubId + ".name");
                    break;
            }
        }
        // A cast animation replaces any dodge caption with the cast error text.
        if (GetAnimationName() == "cast")
        {
            effectText = ResourceStrings.GetString("combat.cast.error");
        }
        if (effectText != null)
        {
            // The caption is looked up by the user id of the character passed in, which is the
            // target.
            var caption = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData.GetCharacterCaption(abstractCharacter.UserId);
            caption.ShowEffectText(effectText);
        }
    }

    /// <summary>
    /// The name comes from the handler and may differ from AnimationName, e.g. null for unlisted
    /// dodge sub ids.
    /// </summary>
    public override string GetAnimationName()
    {
        return VisualEffectHandler.AnimationName;
    }

    /// <summary>
    /// Several sub ids share a handler (1 and 9, 2 and 10); unlisted ids get a base handler with a
    /// null name, so no animator flag is set.
    /// </summary>
    private BaseVisualEffectHandler CreateDodgeHandler()
    {
        switch (SubId)
        {
            case 1:
            case 9:
                return new AddAttackDodgeHandler(AnimationName, SubId);
            case 2:
            case 10:
                return new AddDefenseDodgeHandler(AnimationName, SubId);
            case 3:
                return new ClearMindDodgeHandler(AnimationName, SubId);
            case 8:
                return new ConcentrationDodgeHandler(AnimationName, SubId);
            case 4:
                return new CounterActionDodgeHandler(AnimationName, SubId);
            case 18:
                return new MumificationDodgeHandler(AnimationName, SubId);
            case 5:
                return new CannibalismDodgeHandler(AnimationName, SubId);
            case 6:
                return new DistractionDodgeHandler(AnimationName, SubId);
            default:
                return new BaseVisualEffectHandler(null, SubId);
        }
    }

    /// <summary>
    /// Sub ids here are looked up separately from the dodge table, so the same number (10, 18) maps
    /// to different handlers depending on VisualEffect; unlisted ids fall back to the generic spell
    /// handler with the item's own name.
    /// </summary>
    private BaseSpellVisualEffectHandler CreateSpellHandler()
    {
        switch (SubId)
        {
            case 10:
                return new MagicArrowHandler (AnimationName, SubId);
            case 12:
                return new ChainLightningHandler(AnimationName, SubId);
            case 35:
                return new BallLightningHandler(AnimationName, SubId);
            case 26:
                return new FireStrikeHandler(AnimationName, SubId);
            case 64:
                return new AnkhegHandler(AnimationName, SubId);
            case 17:
                return new AcidArrowHandler(AnimationName, SubId);
            case 82:
                return new MagicStrikeHandler(AnimationName, SubId);
            case 11:
                return new DrainLifeHandler(AnimationName, SubId);
            case 13:
                return new LightningHandler(AnimationName, SubId);
            case 16:
                return new FireBallHandler(AnimationName, SubId);
            case 18:
                return new StoneSkinHandler(AnimationName, SubId);
            case 14:
                return new HealHandler(AnimationName, SubId);
            case 19:
                return new ManaShieldHandler(AnimationName, SubId);
            default:
                return new BaseSpellVisualEffectHandler(AnimationName, SubId);
        }
    }

    private enum ItemState
    {
        WaitForIdle,
        Start,
        Rotating,
        Playing,
    }

    private void MakeTargetAnimation()
    {
        if (Target != null && Target.Initialized)
        {
            VisualEffectHandler.AttachAnimationToTarget(Target);
        }
    }
}
