/// <summary>
/// Immutable row of class-skill data: an id, an active flag, a parent id, an elite flag and three
/// subclass numbers, all set once through the constructor and read back through matching
/// properties. The class stores values exactly as given and applies no checks or defaults, so any
/// meaning of zero or of the subclass fields lies with the code that reads them.
/// </summary>
public class ClassSkillsDatabaseRow
{
    private readonly int _id;
    private readonly bool _active;
    private readonly int _parentId;
    private readonly bool _elite;
    private readonly int _addSubclass;
    private readonly int _excludeSubclass;
    private readonly int _needSubclass;

    public ClassSkillsDatabaseRow(int id, bool active, int parentId, bool elite, int addSubclass, int excludeSubclass, int needSubclass)
    {
        _id = id;
        _active = active;
        _parentId = parentId;
        _elite = elite;
        _addSubclass = addSubclass;
        _excludeSubclass = excludeSubclass;
        _needSubclass = needSubclass;
    }

    public int Id
    {
        get { return _id; }
    }

    public bool Active
    {
        get { return _active; }
    }

    public int ParentId
    {
        get { return _parentId; }
    }

    public bool Elite
    {
        get { return _elite; }
    }

    public int AddSubclass
    {
        get { return _addSubclass; }
    }

    public int ExcludeSubclass
    {
        get { return _excludeSubclass; }
    }

    public int NeedSubclass
    {
        get { return _needSubclass; }
    }
}
