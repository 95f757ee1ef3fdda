/*
 * Distraction dodge visuals on the ability3 animation: distraction_target is attached on top of
 * the target, and distraction_source is instantiated into each hand.
 */
using UnityEngine;

public class DistractionDodgeHandler : BaseSpellVisualEffectHandler {
    
    public DistractionDodgeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "ability3"; }
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject shieldPrefab = LoadFromAssetBundle("distraction_target");
        AttachToTop(target, shieldPrefab);
    }

    /// <summary>
    /// Each hand gets a separate Instantiate of the same prefab, so there are two objects, one per
    /// slot.
    /// </summary>
    public override void AttachParticles(AbstractCharacter target) {
        GameObject hit_target = LoadFromAssetBundle("distraction_source");

        GameObject instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.LEFTHANDSLOT);

        instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.RIGHTHANDSLOT);
    }


}
