/*
 * Immutable description of one tab: id, name, sprite and whether its name is shown. Equality and
 * hashing use only the id, so two views with the same id but different names or images compare
 * equal.
 */
using UnityEngine;

public class TabView : IButtonView
{
    private readonly int _id;
    private readonly string _name;
    private readonly Sprite _image;
    private readonly bool _needShowName;

    public TabView(
        int id, 
        string name,
        Sprite image)
    {
        _id = id;
        _name = name;
        _image = image;
        // The three-argument form shows the name by default.
        _needShowName = true;
    }

    public TabView(
        int id,
        string name,
        Sprite image,
        bool needShowName)
    {
        _id = id;
        _name = name;
        _image = image;
        _needShowName = needShowName;
    }

    public int Id
    {
        get { return _id; }
    }

    public string Name
    {
        get { return _name; }
    }

    public Sprite Image
    {
        get { return _image; }
    }

    public bool NeedShowName
    {
        get { return _needShowName; }
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Exact type match, so an instance of a subclass never equals a TabView, even with the
        // same id.
        if (obj.GetType() != typeof(TabView))
        {
            return false;
        }

        var tabView = (TabView) obj;

        return _id == tabView._id;
    }

    public override int GetHashCode()
    {
        return _id.GetHashCode();
    }
}
