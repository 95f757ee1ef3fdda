/*
 * Shows a combat bar of time-unit icons: action units first, then movement units, then empty slots
 * up to the maximum. Each icon is instantiated from CombatVisualPrefabs under the
 * TimeUnitsProgress child. Refresh rebuilds the icons and records an animation holder for every
 * action and movement icon. IndicateTimeUnits then turns on the animators of the last icons of one
 * type, and StopIndicateTimeUnits resets them all. Start must run before Refresh, because it
 * resolves the child transform and the prefab source.
 */
using System.Collections.Generic;
using UnityDI;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class TimeUnitsBar : MonoBehaviour
{
    private Transform timeUnitsProgress;
    private CombatVisualPrefabs combatVisualPrefabs;
    /// <summary>
    /// Holders are kept in creation order: all action units, then all movement units. Empty slots
    /// get no holder.
    /// </summary>
    private IList<TimeUnitsAnimationHolder> animationHolders = new List<TimeUnitsAnimationHolder>();

    public void Start()
    {
        timeUnitsProgress = transform.FindChild("TimeUnitsProgress");
        combatVisualPrefabs = DependencyContainer.GetContainer().Resolve<CombatVisualPrefabs>();
    }

    /// <summary>
    /// Does nothing while the object is inactive, so the old icons and holders stay in place.
    /// </summary>
    private void Clear()
    {
        if (gameObject.activeSelf)
        {
            animationHolders.Clear();
            foreach (Transform timeUnitsBarTransform in timeUnitsProgress)
            {
                // Unity destroys these at the end of the frame, so they are still under the parent
                // while Refresh adds the new icons.
                Destroy(timeUnitsBarTransform.gameObject);
            }
        }
    }

    /// <summary>
    /// For example, movement 2, action 3 and max 7 give 3 action, 2 movement and 2 empty icons.
    /// Nothing is rebuilt while the object is inactive.
    /// </summary>
    public void Refresh(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
    {
        Clear();
        if (gameObject.activeSelf)
        {
            for (int i = 1; i <= actionTimeUnits; i++)
            {
                GameObject actionUnit = ((GameObject) Instantiate(combatVisualPrefabs.ActionPointTimeUnit));
                actionUnit.transform.SetParent(timeUnitsProgress, false);
                animationHolders.Add(new TimeUnitsAnimationHolder(ETimeUnitsType.ACTION,
                                                                  actionUnit.GetComponent<Animator>(),
                                                                  actionUnit.GetComponent<Image>()));
            }

            for (int i = 1; i <= movementTimeUnits; i++)
            {
                GameObject actionUnit = ((GameObject) Instantiate(combatVisualPrefabs.MovementPointTimeUnit));
                actionUnit.transform.SetParent(timeUnitsProgress, false);
                animationHolders.Add(new TimeUnitsAnimationHolder(ETimeUnitsType.MOVEMENT,
                                                                  actionUnit.GetComponent<Animator>(),
                                                                  actionUnit.GetComponent<Image>()));
            }

            // When max is below movement plus action, the bound is not positive and no empty icons
            // are made.
            for (int i = 1; i <= maxTimeUnits - movementTimeUnits - actionTimeUnits; i++)
            {
                GameObject actionUnit = ((GameObject) Instantiate(combatVisualPrefabs.EmptyPointTimeUnit));
                actionUnit.transform.SetParent(timeUnitsProgress, false);
            }
        }
    }

    /// <summary>
    /// Walks the holders from the end and enables animators of the given type until count runs out,
    /// so the rightmost units of that type animate. With 3 action and 2 movement holders, ACTION
    /// with count 2 skips both movement holders and animates the last two action units. Any earlier
    /// indication is reset first.
    /// </summary>
    public void IndicateTimeUnits(ETimeUnitsType timeUnitsType, int count)
    {
        StopIndicateTimeUnits();
        for (int i = animationHolders.Count; i > 0 && count > 0; i--)
        {
            var animationHolder = animationHolders[i - 1];
            if (animationHolder.TimeUnitsType == timeUnitsType)
            {
                animationHolder.Animator.enabled = true;
                count--;
            }
        }
    }

    /// <summary>
    /// Disables every animator, rewinds it to the start and restores the image color to white,
    /// undoing whatever the animation changed.
    /// </summary>
    public void StopIndicateTimeUnits()
    {
        foreach (var animationHolder in animationHolders)
        {
            animationHolder.Animator.enabled = false;
            animationHolder.Animator.ForceStateNormalizedTime(0);
            animationHolder.Image.color = Color.white;
        }
    }

    public void OnDestroy()
    {
        animationHolders.Clear();
    }

    /// <summary>
    /// Pairs a unit's type with its Animator and Image, so indication can filter by type and the
    /// reset can restore the visuals.
    /// </summary>
    private class TimeUnitsAnimationHolder
    {
        private ETimeUnitsType timeUnitsType;
        private Animator animator;
        private Image image;

        public TimeUnitsAnimationHolder(ETimeUnitsType timeUnitsType, Animator animator, Image image)
        {
            this.timeUnitsType = timeUnitsType;
            this.animator = animator;
            this.image = image;
        }

        public ETimeUnitsType TimeUnitsType
        {
            get { return timeUnitsType; }
        }

        public Animator Animator
        {
            get { return animator; }
        }

        public Image Image
        {
            get { return image; }
        }
    }
}
