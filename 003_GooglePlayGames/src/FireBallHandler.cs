/*
 * Fireball visuals: fireBall1 in the right hand, flaming_sphere1 under the target, and
 * fire_target_sparks as the post effect. The animation name is left to the base.
 */
using UnityEngine;

public class FireBallHandler : BaseSpellVisualEffectHandler {
    
    public FireBallHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject magicSphere = LoadFromAssetBundle("flaming_sphere1");
        AttachToBottom(target, magicSphere);
    }

    protected override GameObject GetEffectPrefab() {
        return LoadFromAssetBundle("fireBall1");
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("fire_target_sparks");
    }
}
