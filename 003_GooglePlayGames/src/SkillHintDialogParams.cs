/*
 * Immutable bundle of icon, counter, label and description that SkillHintDialog reads in
 * InitializeDialog; each value is set once in the constructor.
 */
using UnityEngine;

public class SkillHintDialogParams
{
    private readonly Sprite _icon;
    private readonly int _counter;
    private readonly string _label;
    private readonly string _description;

    public SkillHintDialogParams(Sprite icon, int counter, string label, string description)
    {
        _icon = icon;
        _counter = counter;
        _label = label;
        _description = description;
    }

    public Sprite Icon
    {
        get { return _icon; }
    }

    public int Counter
    {
        get { return _counter; }
    }

    public string Label
    {
        get { return _label; }
    }

    public string Description
    {
        get { return _description; }
    }
}
