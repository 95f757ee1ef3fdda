using UnityDI;
using UnityEngine;

/// <summary>
/// Runs a chain of tutorial states by index. A state shows again after every location load; a
/// persistent state's index is saved per character, so the tutorial resumes there at the next login.
/// </summary>
public abstract class BaseTutorial : IDependent
{
    private ITutorialState _state;
    private short _stateIndex;

    [Dependency]
    public IUserData UserData { protected get; set; }

    [Dependency]
    public ISceneLoader SceneLoader { private get; set; }

    public void OnInjected()
    {
        SceneLoader.OnStart += OnSceneLoadStart;
        SceneLoader.OnComplete += OnSceneLoadComplete;
    }

    /// <summary>
    /// Null when no state has this index, which ends the tutorial.
    /// </summary>
    protected abstract ITutorialState CreateState(short index);

    /// <summary>
    /// Where to start or resume after a location load while no state runs; -1 keeps it stopped.
    /// </summary>
    protected abstract short GetStartStateIndex();

    protected abstract string PrefsKey { get; }

    /// <summary>
    /// -1 when nothing was saved for this character.
    /// </summary>
    protected short SavedStateIndex
    {
        get { return (short)PlayerPrefs.GetInt(PrefsKey + UserData.UserInfo.UserId, -1); }
    }

    public bool IsFinished
    {
        get { return UserData.UserInfo != null && SavedStateIndex == ETutorialStateType.LAST_STATE; }
    }

    public virtual void Clear()
    {
        if (_state != null)
        {
            DestroyState();
        }
    }

    protected virtual void BeforeShowAfterSceneLoad()
    {
    }

    private void OnSceneLoadStart()
    {
        if (_state != null)
        {
            _state.Hide();
        }
    }

    private void OnSceneLoadComplete()
    {
        if (UserData.UserInfo == null)
        {
            return;
        }
        if (_state == null)
        {
            short index = GetStartStateIndex();
            if (index >= 0)
            {
                SetState(index);
            }
        }
        else
        {
            BeforeShowAfterSceneLoad();
            _state.AfterSceneLoadCompleteInit();
            _state.Show();
        }
    }

    /// <summary>
    /// A state made while a location loads, or in a combat with no enemy left, shows when the next
    /// location has loaded.
    /// </summary>
    private void SetState(short index)
    {
        _state = CreateState(index);
        if (_state == null)
        {
            Save(ETutorialStateType.LAST_STATE);
            return;
        }
        _stateIndex = index;
        if (_state.IsPersistent)
        {
            Save(index);
        }
        _state.OnComplete += OnStateComplete;
        _state.Init();
        if (!SceneLoader.IsBeingRendered && (!TutorialManager.IsInCombat() || TutorialManager.GetTargetCharacter() != null))
        {
            _state.AfterSceneLoadCompleteInit();
            _state.Show();
        }
    }

    /// <summary>
    /// A state that names no next index is followed by the next number.
    /// </summary>
    private void OnStateComplete()
    {
        short next = _state.GetNextStateIndex();
        if (next < 0)
        {
            next = (short)(_stateIndex + 1);
        }
        DestroyState();
        SetState(next);
    }

    private void DestroyState()
    {
        var state = _state;
        _state = null;
        state.OnComplete -= OnStateComplete;
        state.Destroy();
    }

    private void Save(short index)
    {
        PlayerPrefs.SetInt(PrefsKey + UserData.UserInfo.UserId, index);
        PlayerPrefs.Save();
    }
}
