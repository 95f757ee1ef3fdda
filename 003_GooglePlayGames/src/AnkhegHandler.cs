/*
 * Reuses every acid arrow prefab and changes only the reported animation, to cast_2.
 */
using UnityEngine;

public class AnkhegHandler : AcidArrowHandler {
    
    public AnkhegHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_2"; }
    }
}
