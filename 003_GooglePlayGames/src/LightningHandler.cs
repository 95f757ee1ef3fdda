/*
 * Lightning visuals: only lightning1 under the target. The other steps keep the base behavior, and
 * there is no hand effect.
 */
using UnityEngine;

public class LightningHandler : BaseSpellVisualEffectHandler {
    
    public LightningHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject lightning = LoadFromAssetBundle("lightning1");
        AttachToBottom(target, lightning);
    }
}
