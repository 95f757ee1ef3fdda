/*
 * Facade for the user's client-side data: almost every member forwards to an IUserDataState, and
 * Clear replaces that state with a fresh UserDataStateImpl. Only MapId, AccountCharactersReceived
 * and the LevelupEvent subscribers live on UserData itself, so they survive Clear; Clear does
 * reset AccountCharactersReceived. Objects read earlier, such as Spellbook or Indicators, belong
 * to the old state after Clear and are no longer reachable through this object.
 */
using System;
using Transport.Messages.Responses.Quest;


public class UserData : IUserData, IUserDataState
{
    public event Action<bool> LevelupEvent;

    public int MapId { get; set; }
    public bool AccountCharactersReceived { get; set; }

    private IUserDataState _userDataState;

    /// <summary>
    /// Constructing the state resolves the regeneration scheduler from the dependency container, so
    /// the container must be set up before a UserData is created.
    /// </summary>
    public UserData()
    {
        _userDataState = new UserDataStateImpl();
        AccountCharactersReceived = false;
    }

    public bool Levelup
    {
        get
        {
            return _userDataState.Levelup;
        }
        set
        {
            // The event fires only on an actual change, and passes the new value.
            if (_userDataState.Levelup != value)
            {
                _userDataState.Levelup = value;
                if (LevelupEvent != null)
                {
                    LevelupEvent(value);
                }
            }
        }
    }

    public bool LoggedIn
    {
        get
        {
            return _userDataState.LoggedIn;
        }
        set
        {
            _userDataState.LoggedIn = value;
        }

    }

    public Spellbook Spellbook
    {
        get { return _userDataState.Spellbook; }
    }

    public GeneralUserInfo UserInfo
    {
        get
        {
            return _userDataState.UserInfo;
        }
        set
        {
            _userDataState.UserInfo = value;
        }
    }

    public UserSettings UserSettings
    {
        get
        {
            return _userDataState.UserSettings;
        }
        set
        {
            _userDataState.UserSettings = value;
        }
    }

    public ICombatData CombatData
    {
        get
        {
            return _userDataState.CombatData;
        }
    }

    /// <summary>
    /// The state creates combat data lazily, and only after this call; CleanupCombat reverses it.
    /// </summary>
    public void PrepareToNewCombat()
    {
        _userDataState.PrepareToNewCombat();
    }

    public void CleanupCombat()
    {
        _userDataState.CleanupCombat();
    }

    /// <summary>
    /// MapId is not reset here.
    /// </summary>
    public void Clear()
    {
        _userDataState = new UserDataStateImpl();
        AccountCharactersReceived = false;
    }

    public ListWrapper<NpcFaceMessageWrapper> NpcFaces
    {
        get { return _userDataState.NpcFaces; }
    }

    public ListWrapper<IEnchantmentData> GlobalEnchantments
    {
        get { return _userDataState.GlobalEnchantments; }
    }

    public UserIndicators Indicators{get{return _userDataState.Indicators;}}

    public UserCash Cash { get { return _userDataState.Cash; } }

    public int CurrentLocationId
    {
        get
        {
            return _userDataState.CurrentLocationId;
        }
        set
        {
            _userDataState.CurrentLocationId = value;
        }
    }

    public NpcInfoResponseMessage GetNpcInfo(int id)
    {
        return _userDataState.GetNpcInfo(id);
    }

    public void AddNpcInfo(NpcInfoResponseMessage info)
    {
        _userDataState.AddNpcInfo(info);
    }

    public int? NpcIdForOpenOnLocationLoad
    {
        get
        {
            return _userDataState.NpcIdForOpenOnLocationLoad;
        }
        set
        {
            _userDataState.NpcIdForOpenOnLocationLoad = value;
        }
    }

    public bool InCombat
    {
        get
        {
            return _userDataState.InCombat;
        }
    }
}
