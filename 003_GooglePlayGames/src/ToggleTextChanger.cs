/*
 * Recolors the Text on this GameObject to ToggleOnColor or ToggleOffColor to match the toggle
 * passed to OnToggleChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleTextChanger : MonoBehaviour
{
    public Color ToggleOnColor;

    public Color ToggleOffColor;
    private Text text;

    private void Start()
    {
        text = GetComponent<Text>();
    }

    public void OnToggleChanged(Toggle targetToggle)
    {
        text.color = targetToggle.isOn ? ToggleOnColor : ToggleOffColor;
    }
}
