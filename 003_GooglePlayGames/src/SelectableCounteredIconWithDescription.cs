/*
 * Adds selection highlighting to the countered icon widget by switching the root Image between two
 * fixed colors, and exposes its Button through SelectableButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectableCounteredIconWithDescription : CounteredIconWithDescription, ISelectableWidget<IconWithDescriptionData>
{
    [SerializeField] protected Button Button;

    private static readonly Color selectedColor = new Color32(61, 129, 29, 255);
    private static readonly Color normalColor = new Color32(92, 79, 60, 255);

    private Image image;

    /// <summary>
    /// Select and Deselect use the Image cached here, so Awake must run before either one is
    /// called.
    /// </summary>
    public new void Awake()
    {
        image = GetComponent<Image>();
    }

    public Button SelectableButton
    {
        get { return Button; }
    }

    public void Select()
    {
        image.color = selectedColor;
    }

    public void Deselect()
    {
        image.color = normalColor;
    }
}
