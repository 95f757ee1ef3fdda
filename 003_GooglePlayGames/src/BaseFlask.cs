/*
 * Base for flask effects. ShowEffect creates the prefab a subclass returns from LoadFlaskEffect,
 * puts it in the right hand and tints its "liquid" child by SubId before returning it to the
 * caller.
 */
using UnityEngine;

public abstract class BaseFlask : BaseVisualEffectHandler {

    /// <summary>
    /// Light blue (90, 207, 255). It is kept apart from Color.blue, which subId 2 uses.
    /// </summary>
    private static readonly Color BLUE_COLOR = new Color32(90, 207, 255, 255);

    protected BaseFlask(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override GameObject ShowEffect(AbstractCharacter character) {
        GameObject flask = Object.Instantiate(LoadFlaskEffect()) as GameObject;

        AttachToHand(character, flask, ESlots.SlotType.RIGHTHANDSLOT);

        // A flask prefab without a "liquid" child is returned untinted.
        var liquid = Unity3DHelper.FindInChild(flask, "liquid");
        if (liquid != null) {
            MeshRenderer meshRenderer = liquid.GetComponent<MeshRenderer>();
            meshRenderer.material.color = GetLiquidColor(SubId);
        }

        return flask;
    }

    public abstract GameObject LoadFlaskEffect();

    /// <summary>
    /// Maps subId 1 to 6 to a color. Zero, negative and out-of-range values fall back to red, the
    /// same color as subId 1.
    /// </summary>
    private Color GetLiquidColor(int subId) {
        switch (subId) {
            case 1:
                return Color.red;
            case 2:
                return Color.blue;
            case 3:
                return Color.yellow;
            case 4:
                return Color.green;
            case 5:
                return BLUE_COLOR;
            case 6:
                return Color.black;
            default:
                return Color.red;
        }
    }
}
