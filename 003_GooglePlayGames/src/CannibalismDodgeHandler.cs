/*
 * A spell visual effect handler that reports the animation "ability3"; its particle step loads
 * "cannibalism_source" from the asset bundle and hands it to AttachToBottom for the target.
 */
using UnityEngine;

/**
 * Рыцарь Смерти : Каннибализм
 */
public class CannibalismDodgeHandler : BaseSpellVisualEffectHandler{
public CannibalismDodgeHandler (string animationName, int subId) : base (animationName, subId){}
	public override string AnimationName{
		get{
			return "ability3";
		}
	}
	
	/// <summary>
	/// This override has an empty body, so it adds nothing to the target; the loaded object comes
	/// from AttachParticles instead.
	/// </summary>
	public override void AttachAnimationToTarget (AbstractCharacter target){
	}
	
	public override void AttachParticles (AbstractCharacter target){
		GameObject particles = LoadFromAssetBundle("cannibalism_source");
		AttachToBottom (target, particles);
	}
}
