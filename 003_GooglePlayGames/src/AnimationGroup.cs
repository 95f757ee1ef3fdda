/*
 * Holds the queue of animation items for one combat action and moves it forward by one step each
 * time check is called. The head item is polled through Done. When it reports finished, runs past
 * ten seconds or throws, it is removed and its child items are appended to the end of the queue.
 * Assigning Items sorts what comes in: target stance changes named wound or evade/block go to side
 * lists, and everything else joins the queue. AnimationProcessor reads Done, characters and
 * RoundNum to decide when the group ends and which characters it frees.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationGroup
{
    private ActionType _actionType;
    private List<AnimationItem> _items;
    private List<AnimationItem> _wounds;
    private List<AnimationItem> _blocks;
    /// <summary>
    /// Time the current head item started being polled; null until the first check, and reset every
    /// time the queue moves forward.
    /// </summary>
    private float? itemStartTime;

    private AnimationProcessor _processor;

    public AnimationGroup(ActionType actionType, AnimationProcessor processor, int roundNum)
    {
        _actionType = actionType;
        _processor = processor;
        RoundNum = roundNum;
    }

    /// <summary>
    /// User ids the processor locks while this group plays; the processor iterates it, so it needs
    /// a value before the group is added.
    /// </summary>
    public List<int>characters { get; set; }

    /// <summary>
    /// Items must have been assigned before check or Done is used, since both read the list
    /// directly.
    /// </summary>
    public void check()
    {
        if (_items.Count == 0)
        {
            return;
        }
        if (!itemStartTime.HasValue)
        {
            itemStartTime = Time.time;
        }
        // Defaults to true so that both the ten-second timeout branch and a thrown exception still
        // remove the head item instead of stalling the group.
        bool i = true;
        try
        {
            // Nullable because itemStartTime is; e.g. started at 5.0 and now 15.5 gives 10.5,
            // which exceeds 10, so the item is logged and skipped.
            var d = Time.time - itemStartTime;
            if (d.HasValue && d.Value > 10f)
            {
                Debug.LogError("Long animation aborted:" + d + " " + _items[0].GetAnimationName() + " for character " + _items[0].Source.UserId);
            }
            else
            {
                i = _items[0].Done;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
        if (i)
        {
            itemStartTime = Time.time;
            var current = _items[0];
            _items.RemoveAt(0);
            if (current.Items != null)
            {
                // Children go after the remaining siblings, so the queue runs breadth-first: [A,
                // B] with A holding child C becomes [B, C].
                _items.AddRange(current.Items);
            }
        }
    }

    public bool Done
    {
        get
        {
            return _items.Count == 0;
        }
    }

    /// <summary>
    /// Null when no wound items arrived or after they were moved into the main queue;
    /// KickAnimationItem treats null and empty the same.
    /// </summary>
    public List<AnimationItem> wounds { get { return _wounds; } }
    public List<AnimationItem> blocks { get { return _blocks; } }

    public List<AnimationItem> Items
    {
        get
        {
            return _items;
        }

        // Target stance changes with any name other than wound, evade or block are dropped here
        // and never played.
        set
        {
            _items = new List<AnimationItem>();
            foreach (var item in value)
            {
                if (item.AnimationType == AnimationItemType.TARGET_USER_CHANGE_STANCE)
                { 

                    switch (item.AnimationName)
                    {
                        case "wound":
                            if (_wounds == null)
                            {
                                _wounds = new List<AnimationItem>();
                            }
                            _wounds.Add(item);
                            break;
                        case "evade":
                        case "block":
                            if (_blocks == null)
                            {
                                _blocks = new List<AnimationItem>();
                            }
                            _blocks.Add(item);
                            break;
                    }
                }
                else
                {
                    if (item.VisualEffect == EAnimationVisualEffect.SPELL)
                    {
                        // The source's mana changes at the moment Items is assigned, before the
                        // spell item itself plays.
                        item.Source.Indicators.CurrentMana += item.Value;
                    }
                    _items.Add(item);
                }
            }
            // With nothing else to play, the wounds become the queue; if there are no wounds
            // either, the queue stays empty and the group is done.
            if (_items.Count == 0 && _wounds != null)
            {
                _items = _wounds;
                _wounds = null;
            }
        }
    }


    public ActionType actionType { get { return _actionType; } }

    public int RoundNum { get; set; }

    public AnimationProcessor Processor
    {
        get { return _processor; }
    }

    /// <summary>
    /// Collects the target of every change_life item in the queue and in the wound list, including
    /// nested children; the block list is not searched, and the first entry for a target id wins.
    /// </summary>
    public void FindVictims(Dictionary<int, AbstractCharacter> victims)
    {
        InternalFindVictims(_items, victims);
        InternalFindVictims(_wounds, victims);
    }

    private void InternalFindVictims(List<AnimationItem> items, Dictionary<int, AbstractCharacter> victims)
    {
        if (items == null)
        {
            return;
        }
        foreach (var animationItem in items)
        {
            if (animationItem.AnimationName == "change_life" && !victims.ContainsKey(animationItem.TargetUserId))
            {
                victims.Add(animationItem.TargetUserId, animationItem.Target);
            }
            InternalFindVictims(animationItem.Items, victims);
        }
    }
}
