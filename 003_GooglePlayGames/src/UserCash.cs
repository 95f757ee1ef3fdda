using System;

/// <summary>
/// The player's balances as the server reports them. Talls and gold are always known; the other
/// currencies stay null until the server sends them. Each change raises UserCashChangedEvent.
/// </summary>
public class UserCash
{
    private float _talls;
    private float _gold;
    private float? _warrior;
    private int? _relicts;
    private int? _trophy;
    private int? _artCrystals;

    public event Action UserCashChangedEvent;

    public float Talls
    {
        get { return _talls; }
        set { if (_talls != value) { _talls = value; FireUserCashChanged(); } }
    }

    public float Gold
    {
        get { return _gold; }
        set { if (_gold != value) { _gold = value; FireUserCashChanged(); } }
    }

    public float? Warrior
    {
        get { return _warrior; }
        set { if (_warrior != value) { _warrior = value; FireUserCashChanged(); } }
    }

    public int? Relicts
    {
        get { return _relicts; }
        set { if (_relicts != value) { _relicts = value; FireUserCashChanged(); } }
    }

    public int? Trophy
    {
        get { return _trophy; }
        set { if (_trophy != value) { _trophy = value; FireUserCashChanged(); } }
    }

    public int? ArtCrystals
    {
        get { return _artCrystals; }
        set { if (_artCrystals != value) { _artCrystals = value; FireUserCashChanged(); } }
    }

    private void FireUserCashChanged()
    {
        Action handler = UserCashChangedEvent;
        if (handler != null)
        {
            handler();
        }
    }
}
