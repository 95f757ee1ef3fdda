/*
 * A flask for drinking: the base class tints flask_drink by SubId and places it in the hand.
 */
using UnityEngine;

public class DrinkFlask : BaseFlask {
    
    public DrinkFlask(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override GameObject LoadFlaskEffect() {
        return LoadFromAssetBundle("flask_drink");
    }
}
