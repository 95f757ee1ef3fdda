/*
 * Stone skin visuals: only stone_skin_target under the target. There is no hand effect.
 */
using UnityEngine;

public class StoneSkinHandler : BaseSpellVisualEffectHandler {
    
    public StoneSkinHandler(string animationName, int subId) : base(animationName, subId) {
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject stoneSkinTarget = LoadFromAssetBundle("stone_skin_target");
        AttachToBottom(target, stoneSkinTarget);
    }
}
