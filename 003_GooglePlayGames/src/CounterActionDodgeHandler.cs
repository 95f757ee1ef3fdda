/*
 * Counteraction dodge visuals on the ability3 animation: counteraction_target is attached on top
 * of the target, and one copy of counteraction_source goes into each of the character's hands.
 */
using UnityEngine;

public class CounterActionDodgeHandler : BaseSpellVisualEffectHandler {
    
    public CounterActionDodgeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "ability3"; }
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject shieldPrefab = LoadFromAssetBundle("counteraction_target");
        AttachToTop(target, shieldPrefab);
    }

    /// <summary>
    /// Two separate instances are needed because each hand is given its own object.
    /// </summary>
    public override void AttachParticles(AbstractCharacter target) {
        GameObject hit_target = LoadFromAssetBundle("counteraction_source");

        GameObject instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.LEFTHANDSLOT);

        instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.RIGHTHANDSLOT);
    }

}
