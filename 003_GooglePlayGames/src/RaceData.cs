/// <summary>
/// Immutable record of one race entry: race and level numbers, a rating, a model name, four sound
/// names and an avatar sprite name, all set once in the constructor and exposed through read-only
/// properties. The constructor takes startAttackSound before strikeSound, the reverse of the field
/// order, so callers must pass the start-attack sound fifth and the strike sound sixth. No value is
/// checked or defaulted, and null strings are stored as given.
/// </summary>
public class RaceData
{
    private readonly int _race;
    private readonly int _level;
    private readonly int _rating;
    private readonly string _model;
    private readonly string _strikeSound;
    private readonly string _startAttackSound;
    private readonly string _deathSound;
    private readonly string _stepsSound;
    private readonly string _avatarAtlasSpriteName;

    public RaceData(int race, int level, int rating, string model, string startAttackSound, string strikeSound, string deathSound, string stepsSound, string avatarAtlasSpriteName)
    {
        _race = race;
        _level = level;
        _rating = rating;
        _model = model;
        _strikeSound = strikeSound;
        _startAttackSound = startAttackSound;
        _deathSound = deathSound;
        _stepsSound = stepsSound;
        _avatarAtlasSpriteName = avatarAtlasSpriteName;
    }

    public int Race
    {
        get { return _race; }
    }

    public int Level
    {
        get { return _level; }
    }

    public int Rating
    {
        get { return _rating; }
    }

    public string Model
    {
        get { return _model; }
    }

    public string StrikeSound
    {
        get { return _strikeSound; }
    }

    public string StartAttackSound
    {
        get { return _startAttackSound; }
    }

    public string DeathSound
    {
        get { return _deathSound; }
    }

    public string StepsSound
    {
        get
        {
            return _stepsSound;
        }
    }

    public string AvatarAtlasSpriteName
    {
        get
        {
            return _avatarAtlasSpriteName;
        }
    }
}
