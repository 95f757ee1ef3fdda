/*
 * A two-state button that flips IsOn on each click, shows the matching sprite, and passes the new
 * state to onClick.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ToggleButton : MonoBehaviour
{
    [SerializeField]
    protected Image TargetGraphic;

    [SerializeField]
    protected Sprite ToggleOffSprite;

    [SerializeField]
    protected Sprite ToggleOnSprite;

    [SerializeField]
    protected bool IsOn;

    public System.Action<bool> onClick { get; set; }

    public void Start()
    {
        Button buttonComponent = GetComponent<Button>();
        // The Button's own transition is turned off so only the sprite swap shows the state.
        buttonComponent.transition = Selectable.Transition.None;
        buttonComponent.onClick.AddListener(() => {
            IsOn = !IsOn;
            ChangeSprite();
            if (onClick != null) {
                onClick(IsOn);
            }
        });
        ChangeSprite();
    }

    /// <summary>
    /// Changes the state quietly: the sprite updates but onClick is not raised, and passing the
    /// current value does nothing.
    /// </summary>
    public void SetIsOn(bool value)
    {
        if (IsOn != value) {
            IsOn = value;
            ChangeSprite();
        }
    }

    private void ChangeSprite()
    {
        if (TargetGraphic != null) {
            TargetGraphic.sprite = IsOn ? ToggleOnSprite : ToggleOffSprite;
        }
    }
}
