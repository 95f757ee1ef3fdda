using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A race or class toggle of the character creation screen: the id it stands for, its caption and
/// icon.
/// </summary>
public class CreateCharacterSelectorButton : MonoBehaviour, IButtonView
{
    [SerializeField] protected Text Label;
    [SerializeField] protected Image Icon;

    public int Id { get; private set; }

    /// <summary>
    /// The label is a string resource key.
    /// </summary>
    public void Initialize(int id, string label, Sprite icon)
    {
        Id = id;
        ResourceStrings.LocalizeText(Label, label);
        Icon.sprite = icon;
    }
}
