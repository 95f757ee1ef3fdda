/*
 * Mummification dodge visuals on ability3: mummification_target goes at the target's feet and
 * mummification_source into both hands.
 */
using UnityEngine;

public class MumificationDodgeHandler : BaseSpellVisualEffectHandler {
    
    public MumificationDodgeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "ability3"; }
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject shieldPrefab = LoadFromAssetBundle("mummification_target");
        
        GameObject mummy = Object.Instantiate(shieldPrefab) as GameObject;
        // The named hips bone gives a horizontal position, used when it exists. Without it, the
        // base bottom placement is used.
        Transform hipsTranform = target.FindRecursiveChildTransformByName("Female_Hips_Anim");
        if (hipsTranform == null)
            AttachToBottom(target, mummy);
        else {
            Vector3 position = hipsTranform.position;
            // Setting y to zero drops the effect to ground level under the hips. For example, hips
            // at (1, 0.9, 2) place it at (1, 0, 2).
            position.y = 0;
            mummy.transform.position = position;
        }

        // Parenting and activation run on both branches.
        target.MakeCharacterAsParentForGameObject(mummy, true);
        mummy.SetActive(true);
    }

    public override void AttachParticles(AbstractCharacter target) {
        GameObject hit_target = LoadFromAssetBundle("mummification_source");

        GameObject instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.LEFTHANDSLOT);

        instance = Object.Instantiate(hit_target) as GameObject;
        AttachToHand(target, instance, ESlots.SlotType.RIGHTHANDSLOT);
    }

}
