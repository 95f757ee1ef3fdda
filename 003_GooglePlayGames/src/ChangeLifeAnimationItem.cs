/*
 * Applies a stat change to the target and shows a floating number for it. On the first Done poll
 * it adds life to the target's life, mana or expower, and to stamina for any other name. It then
 * spawns the matching positive or negative display prefab and reports done, usually within that
 * same poll. Healing a dead target holds the display back for 0.2 seconds.
 */
using System;
using UnityEngine;

public class ChangeLifeAnimationItem : AnimationItem
{
    public ChangeLifeAnimationItem(AnimationGroup group, AbstractCharacter source, AbstractCharacter target, string animationName, int life, AnimationItemType animationType)
        : base(group, source, target, animationName, life, animationType)
    {               
    }

    /// <summary>
    /// Null until the first poll; after that the stat has been applied and the value only controls
    /// the delay before the display.
    /// </summary>
    private float? _startTime;

    public override bool Done
    {
        get
        {
            if (!_startTime.HasValue)
            {
                // Zero means no delay, because Time.time minus zero is normally past 0.2 by the
                // time combat runs.
                _startTime = 0;

                if (AnimationName == CHANGE_LIFE_ANIMATION)
                {
                    // The dead check runs before the amount is added, so it sees the state before
                    // any revival.
                    if (Target.Indicators.IsDead && life > 0)
                    {
                        _startTime = Time.time;
                    }

                    Target.Indicators.CurrentLife += life;
                }
                else if (AnimationName == CHANGE_MANA_ANIMATION)
                {
                    Target.Indicators.CurrentMana += life;
                }
                else if (AnimationName == CHANGE_EXPOWER)
                {
                    Target.Indicators.CurrentExpower += life;
                }
                else
                {
                    Target.Indicators.CurrentStamina += life;
                }
            }

            // The stat is still applied, but no floating number is shown.
            if (IgnoreByPlayAnimation)
            {
                return true;
            }

            if (_startTime.HasValue && Time.time - _startTime < 0.2f)
            {
                return false;
            }

            var allAssets = CombatLocationView.Instance.CombatVisualPrefabs;

            GameObject g;
            if (AnimationName == CHANGE_LIFE_ANIMATION)
            {
                // Zero counts as positive and uses the positive prefab.
                g = UnityEngine.Object.Instantiate(life >= 0 ? allAssets.LifeChangePositive : allAssets.LifeChangeNegative) as GameObject;
            }
            else if (AnimationName == CHANGE_MANA_ANIMATION)
            {
                g = UnityEngine.Object.Instantiate(life >= 0 ? allAssets.ManaChangePositive : allAssets.ManaChangeNegative) as GameObject;
            }
            else if (AnimationName == CHANGE_EXPOWER)
            {
                g = UnityEngine.Object.Instantiate(life >= 0 ? allAssets.ExpowerChangePositive : allAssets.ExpowerChangeNegative) as GameObject;
            }
            else
            {
                g = UnityEngine.Object.Instantiate(life >= 0 ? allAssets.StaminaChangePositive : allAssets.StaminaChangeNegative) as GameObject;
            }
            LifeChangeDisplay display = g.GetComponent<LifeChangeDisplay>();
            display.Value = life;
            display.Character = Target;
            BaseLocationView.SetMainCanvasAsParent(g.transform);

            return true;
        }
    }
}
