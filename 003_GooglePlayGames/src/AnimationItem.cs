/*
 * Base unit of a combat animation: a source, a target, a name, a signed amount and child items
 * that the group queues once this one finishes. The group polls Done repeatedly; the base version
 * returns true immediately, so a plain item finishes on its first poll, while subclasses override
 * Done as small state machines. IsIdle and StartKritVisualEffect are helpers those subclasses call
 * while stepping.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationItem
{
    public const string CHANGE_LIFE_ANIMATION = "change_life";
    public const string CHANGE_MANA_ANIMATION = "change_mana";
    public const string CHANGE_EXPOWER = "change_expower";
    public const string WOUND = "wound";
    public const string EVADE = "evade";
    public const string BLOCK = "block";
    /// <summary>
    /// Compared with the tag hash of the current animator state, so any state tagged idle counts,
    /// whatever its name.
    /// </summary>
    protected static int IdleTagHash = Animator.StringToHash("idle");

    private readonly AnimationGroup _group;
    public EAnimationVisualEffect? VisualEffect { get; set; }
    public int? VisualEffectValue { get; set; }

    /// <summary>
    /// Created empty by the full constructor; the target-only constructor leaves it null, which
    /// AnimationGroup.check allows for.
    /// </summary>
    private readonly List<AnimationItem> _items;
    private readonly AbstractCharacter _source;
    private readonly AbstractCharacter _target;
    private string _animationName;
    private readonly int _life;
    public bool IgnoreByPlayAnimation { get; set; }

    private readonly AnimationItemType _animationType;

    public AnimationItem(
        AnimationGroup group,
        AbstractCharacter source,
        AbstractCharacter target,
        string animationName,
        int life,
        AnimationItemType animationType
        )
    {
        _group = group;
        _items = new List<AnimationItem>();
        _source = source;
        _target = target;
        _animationName = animationName;
        _life = life;
        _animationType = animationType;
    }

    /// <summary>
    /// Leaves the group, source, name and child list unset, so UserId and anything reading Source
    /// cannot be used on such an item.
    /// </summary>
    public AnimationItem(AbstractCharacter target)
    {
        _target = target;
    }

    /// <summary>
    /// Returns true for a null or uninitialized character or one without an animator, so absent
    /// characters never hold up an item; a layer 0 transition always counts as busy.
    /// </summary>
    public bool IsIdle(AbstractCharacter character)
    {
        if (character != null && character.Initialized)
        {
            var animator = character.CharacterAnimator;
            if (animator != null)
            {
                if (animator.IsInTransition(0))
                {
                    return false;
                }
                var stateInfo = animator.GetCurrentAnimatorStateInfo(0);
                return stateInfo.tagHash == IdleTagHash;
            }
        }

        return true;
    }

    /// <summary>
    /// Amount AnimationGroup adds to the source's mana when a spell item is queued.
    /// </summary>
    public int Value { get; set; }

    protected virtual void StartKritVisualEffect()
    {
        // Only critical hits spawn a prefab; the prefab array is indexed by the enum's integer
        // value minus one, so its order must follow the enum starting at 1.
        if (VisualEffect.HasValue && VisualEffect == EAnimationVisualEffect.CRITICAL_HIT)
        {
            var asInt = (int)VisualEffect.Value;
            var visualEffect = CombatLocationView.Instance.CombatVisualPrefabs.AnimationVisualEffectPrefabs[asInt - 1];
            if (visualEffect != null)
            {
                GameObject go = Object.Instantiate(visualEffect) as GameObject;
                var effectMover = go.GetComponent<EffectMover>();
                effectMover.Value = VisualEffectValue.GetValueOrDefault();
                // The floating effect follows the source for source stance changes and the target
                // for every other type.
                effectMover.Character = AnimationType == AnimationItemType.SOURCE_USER_CHANGE_STANCE ? Source : Target;
                BaseLocationView.SetMainCanvasAsParent(go.transform);
            }
        }
    }

    /// <summary>
    /// Virtual so subclasses can derive the animator parameter elsewhere; the AnimationName
    /// property always returns the stored name.
    /// </summary>
    public virtual string GetAnimationName()
    {
        return _animationName;
    }

    public string AnimationName
    {
        get
        {
            return _animationName;
        }
        set
        {
            _animationName = value;
        }
    }

    public virtual bool Done
    {
        get
        {
            return true;
        }
    }

    public AnimationItemType AnimationType
    {
        get
        {
            return _animationType;
        }
    }

    public List<AnimationItem> Items
    {
        get
        {
            return _items;
        }
    }

    public AnimationGroup Group
    {
        get
        {
            return _group;
        }
    }

    public AbstractCharacter Source
    {
        get
        {
            return _source;
        }
    }

    public AbstractCharacter Target
    {
        get
        {
            return _target;
        }
    }

    /// <summary>
    /// Signed amount given at construction; ChangeLifeAnimationItem adds it to a stat of the
    /// target.
    /// </summary>
    public int life
    {
        get
        {
            return _life;
        }
    }

    public int UserId
    {
        get
        {
            return _source.UserId;
        }
    }

    public int TargetUserId
    {
        get
        {
            return _target.UserId;
        }
    }
}
