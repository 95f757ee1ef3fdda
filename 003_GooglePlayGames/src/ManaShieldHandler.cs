/*
 * Mana shield visuals on cast_1: only the mana_shield prefab goes under the target.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class ManaShieldHandler : BaseSpellVisualEffectHandler {
    
    public ManaShieldHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_1"; }
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject shieldPrefab = LoadFromAssetBundle("mana_shield");
        AttachToBottom(target, shieldPrefab);
    }

    /// <summary>
    /// Empty, which replaces the base scene lookup so that no particles are attached.
    /// </summary>
    public override void AttachParticles(AbstractCharacter gameObject) {
    }

}
