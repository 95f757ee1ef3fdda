/*
 * Holds the current character's profile and tells listeners when parts of it change. Login and Vip
 * share one general change event. Level raises its own event with the new value, and Image raises
 * one with the whole object. SetExperience raises an experience event, while the other properties
 * raise nothing.
 */
using System;

/// <summary>
/// The logged-in character's profile. Level, login, avatar and experience raise their own change
/// events, so the top panel follows later partial updates.
/// </summary>
public class GeneralUserInfo
{
    private string _login;
    private int _level;
    private string _image;
    private bool _vip;

    public event Action<int> LevelChangedEvent;
    public event Action ExperienceChangedEvent;
    public event Action<GeneralUserInfo> AvatarChangedEvent;
    public event Action UserInfoChangedEvent;

    public int UserId { get; set; }

    public ERaces Race { get; set; }

    public EGender Gender { get; set; }

    public ERPGClass RpgClass { get; set; }

    public bool InClan { get; set; }

    public bool NeedAddLinkToAccounts { get; set; }

    public long Experience { get; private set; }

    public long NextLevelExperience { get; private set; }

    public string Login
    {
        get { return _login; }
        set
        {
            // Assigning the same login again raises no event and only a real change does, as with
            // Vip, Level and Image.
            if (_login != value)
            {
                _login = value;
                FireUserInfoChanged();
            }
        }
    }

    public bool Vip
    {
        get { return _vip; }
        set
        {
            if (_vip != value)
            {
                _vip = value;
                FireUserInfoChanged();
            }
        }
    }

    public int Level
    {
        get { return _level; }
        set
        {
            if (_level != value)
            {
                _level = value;
                if (LevelChangedEvent != null)
                {
                    LevelChangedEvent(value);
                }
            }
        }
    }

    public string Image
    {
        get { return _image; }
        set
        {
            if (_image != value)
            {
                _image = value;
                if (AvatarChangedEvent != null)
                {
                    // Passes the whole object, so a listener can read other fields along with the
                    // new avatar.
                    AvatarChangedEvent(this);
                }
            }
        }
    }

    /// <summary>
    /// Both numbers are set before the event so a listener sees a matching pair. Unlike the
    /// properties, this raises the event even when nothing changed.
    /// </summary>
    public void SetExperience(long exp, long nextLevelExp)
    {
        Experience = exp;
        NextLevelExperience = nextLevelExp;
        if (ExperienceChangedEvent != null)
        {
            ExperienceChangedEvent();
        }
    }

    private void FireUserInfoChanged()
    {
        if (UserInfoChangedEvent != null)
        {
            UserInfoChangedEvent();
        }
    }
}
