/*
 * Chain lightning visuals: cast_4 animation, chain_lightning1 held in the right hand through the
 * base ShowEffect, and lightning_target_sparks as the post effect.
 */
using UnityEngine;

public class ChainLightningHandler : BaseSpellVisualEffectHandler {
    
    public ChainLightningHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_4"; }
    }

    protected override GameObject GetEffectPrefab() {
        return LoadFromAssetBundle("chain_lightning1");
    }

    /// <summary>
    /// Empty, so that no hall prefab appears under the target.
    /// </summary>
    public override void AttachAnimationToTarget(AbstractCharacter target) {
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("lightning_target_sparks");
    }
}
