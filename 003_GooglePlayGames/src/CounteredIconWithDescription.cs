/*
 * Fills a list cell's icon, counter and label, either from raw values or from an
 * IconWithDescriptionData whose Id is then exposed through Id; all overloads end in the virtual
 * four-argument one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CounteredIconWithDescription : MonoBehaviour, IWidget<IconWithDescriptionData>, IButtonView
{
    [SerializeField] public InteractiveIcon InteractiveIcon;
    [SerializeField] public Text LabelText;

    private int _id;

    public virtual void Initialize(Sprite icon, int counter, bool forceShowCounter, string label)
    {
        InteractiveIcon.SetCounter(counter, forceShowCounter);
        InteractiveIcon.SetIcon(icon);

        LabelText.text = label;
    }

    /// <summary>
    /// Forces the counter on, so a count of 1 is shown while 0 stays hidden, following
    /// InteractiveIcon.SetCounter.
    /// </summary>
    public void Initialize(Sprite icon, int counter, string label)
    {
        Initialize(icon, counter, true, label);
    }

    public virtual void Initialize(IconWithDescriptionData data)
    {
        Initialize(data.Icon, data.Counter, data.ForceShowCounter, data.Label);
        _id = data.Id;
    }

    public void SetFrameColor(Color32 color)
    {
        InteractiveIcon.SetFrameColor(color);
    }

    public InteractiveIcon Icon
    {
        get { return InteractiveIcon; }
    }

    public int Id { get { return _id; } }
}
