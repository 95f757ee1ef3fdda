/*
 * A visual effect handler that reports the animation "ability1"; its animation step loads
 * "concentration" from the asset bundle and hands it to AttachToTop for the target.
 */
using UnityEngine;

/**
 * Силушка : Сосредоточенность  - сковородка
 */
public class ConcentrationDodgeHandler : BaseVisualEffectHandler{
	public ConcentrationDodgeHandler (string animationName, int subId) : base (animationName, subId){}
	public override string AnimationName{
		get{
			return "ability1";
		}
	}
	
	public override void AttachAnimationToTarget (AbstractCharacter target){
		GameObject animation = LoadFromAssetBundle("concentration");
		AttachToTop (target, animation);
	}
	
	/// <summary>
	/// This override has an empty body, so this handler adds no separate particle object to the
	/// target.
	/// </summary>
	public override void AttachParticles (AbstractCharacter target){
	}
}
