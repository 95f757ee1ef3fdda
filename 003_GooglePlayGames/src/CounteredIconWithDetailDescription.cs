/*
 * Extends the countered icon widget with a second Text for a longer description, which is written
 * after the base icon, counter and label are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CounteredIconWithDetailDescription : CounteredIconWithDescription
{
    // detail description
    [SerializeField] public Text DetailDescriptionText;

    new public void Initialize(Sprite icon, int counter, bool forceShowCounter, string label)
    {
        base.Initialize(icon, counter, forceShowCounter, label);
    }

    new public void Initialize(Sprite icon, int counter, string label)
    {
        base.Initialize(icon, counter, label);
    }

    public void Initialize(Sprite icon, int counter, bool forceShowCounter, string label, string description)
    {
        Initialize(icon, counter, forceShowCounter, label);
        DetailDescriptionText.text = description;
    }

    /// <summary>
    /// Goes through the three-argument base overload, which forces the counter visible, before
    /// writing the description.
    /// </summary>
    public void Initialize(Sprite icon, int counter, string label, string description)
    {
        Initialize(icon, counter, label);
        DetailDescriptionText.text = description;
    }
}
