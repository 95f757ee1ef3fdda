/*
 * Heal visuals: heal_target goes under the target, and heal_source is attached to both of the
 * caster's hands.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class HealHandler : BaseSpellVisualEffectHandler {
    
    public HealHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    
    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject stoneSkinTarget = LoadFromAssetBundle("heal_target");
        AttachToBottom(target, stoneSkinTarget);
    }

    /// <summary>
    /// The parameter is a character and not a GameObject. Each hand gets its own instance, created
    /// from the prefab that is loaded once.
    /// </summary>
    public override void AttachParticles(AbstractCharacter gameObject) {
        GameObject source = LoadFromAssetBundle("heal_source");
        GameObject instance = Object.Instantiate(source) as GameObject;
        AttachToHand(gameObject, instance, ESlots.SlotType.LEFTHANDSLOT);

        instance = Object.Instantiate(source) as GameObject;
        AttachToHand(gameObject, instance, ESlots.SlotType.RIGHTHANDSLOT);
    }
}
