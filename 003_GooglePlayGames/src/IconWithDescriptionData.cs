/*
 * Holds the id, sprite, counter, forced-counter flag and label given to icon widgets. All of them
 * are fixed at construction except Counter, whose setter is open to subclasses.
 */
using UnityEngine;

/// <summary>
/// Класс, носитель данных для IconWithDescription
/// </summary>
public class IconWithDescriptionData
{
    private readonly Sprite _icon;
    private readonly bool _forceShowCounter;
    private readonly string _label;
    private readonly int _id;

    public IconWithDescriptionData(int id, Sprite icon, int counter, bool forceShowCounter, string label)
    {
        _icon = icon;
        Counter = counter;
        _forceShowCounter = forceShowCounter;
        _label = label;
        _id = id;
    }

    public Sprite Icon
    {
        get { return _icon; }
    }

    public int Counter { get; protected set; }

    public bool ForceShowCounter
    {
        get { return _forceShowCounter; }
    }

    public string Label
    {
        get { return _label; }
    }

    public int Id { get { return _id; } }
}
