/*
 * Keeps a set of quick buttons indexed by id and split into move-phase and combat-phase lists.
 * Initialize clears everything and builds one button per input item through the subclass's
 * CreateButton. It tags each button with the given type, registers it in the id map and sorts it
 * into the phase lists with QuickButtonHelper.CheckRoundType. Initialized becomes true only after
 * that loop. Lookups, RemoveButton and Recharge then work on the same map and lists, and the
 * validator is fetched from the subclass on first use.
 */
using System.Collections.Generic;

public abstract class AbstractQuickButtonStateHolder<TK, TM, T> : IQuickButtonStateHolder<TK, TM, T> where TK : IQuickButton
{
    private bool _initialized;
    private QuickButtonUsageValidator _validator;
    private readonly IList<TK> _movePhaseButtons = new List<TK>();
    private readonly IList<TK> _combatPhaseButtons = new List<TK>();
    /// <summary>
    /// Stays null until the first Initialize that has at least one item; every null check below
    /// covers that window.
    /// </summary>
    private Dictionary<int, TK> _buttonsMap;

    public IQuickButtonUsageValidator Validator
    {
        get { return _validator ?? (_validator = GetValidator()); }
    }

    public bool Initialized
    {
        get { return _initialized; }
    }

    public IList<TK> GetButtonsByRoundType(RoundType roundType, QuickButtonFilter<TK> filter)
    {
        var allButtons = GetButtonsByRoundType(roundType);

        if (filter == null)
        {
            // Without a filter the holder's own list is returned, so changes made by the caller
            // change the holder's state.
            return allButtons;
        }

        IList<TK> filteredButtons = new List<TK>();
        foreach (var button in allButtons)
        {
            if (filter(button))
            {
                filteredButtons.Add(button);
            }
        }

        return filteredButtons;
    }

    public virtual void Recharge()
    {
        // Before the map exists, recharging does nothing.
        if (_buttonsMap != null)
        {
            foreach (var button in _buttonsMap.Values)
            {
                button.UpdateRechargeCounter();
            }
        }
    }

    protected abstract TK CreateButton(TM initializeMessage, EQuickButtonType type);

    protected abstract QuickButtonUsageValidator GetValidator();

    public abstract void Refresh(IList<T> items);

    public void RemoveButton(TK button)
    {
        if (_buttonsMap != null)
        {
            _buttonsMap.Remove(button.Id);
        }

        _movePhaseButtons.Remove(button);
        _combatPhaseButtons.Remove(button);
    }

    private void AddButton(TK button)
    {
        // A button passing both checks, such as one with Phase 3, goes into both lists;
        // RemoveButton therefore removes it from both.
        if (QuickButtonHelper.CheckRoundType(button, RoundType.WALK_ROUND))
        {
            _movePhaseButtons.Add(button);
        }

        if (QuickButtonHelper.CheckRoundType(button, RoundType.COMBAT_ROUND))
        {
            _combatPhaseButtons.Add(button);
        }
    }

    public virtual IList<TK> GetButtonsByRoundType(RoundType roundType)
    {
        if (roundType == RoundType.WALK_ROUND)
        {
            return _movePhaseButtons;
        }

        if (roundType == RoundType.COMBAT_ROUND)
        {
            return _combatPhaseButtons;
        }

        // Any other round type gets a new empty list each call.
        return new List<TK>();
    }

    protected virtual void Clear()
    {
        _movePhaseButtons.Clear();
        _combatPhaseButtons.Clear();
        if (_buttonsMap != null)
        {
            _buttonsMap.Clear();
        }
        _initialized = false;
    }

    private Dictionary<int, TK> CreateMap(System.Type type)
    {
        return new Dictionary<int, TK>();
    }

    public virtual void Initialize(IList<TM> initializeItems, EQuickButtonType type)
    {
        // Clearing first means a second Initialize replaces the earlier buttons instead of adding
        // to them.
        Clear();

        if (initializeItems != null)
        {
            foreach (var initializeItem in initializeItems)
            {
                var button = CreateButton(initializeItem, type);

                // then check buttonsmap, if not exists, then it fine - create if 
                // exists, then do nothing also as this is group (combat/move)
                if (_buttonsMap == null)
                {
                    // The map is created once and then reused, since Clear only empties it.
                    _buttonsMap = CreateMap(button.GetType());
                }

                button.QuickButtonType = type;

                // Dictionary.Add throws ArgumentException if two items produce buttons with the
                // same Id.
                _buttonsMap.Add(button.Id, button);
                AddButton(button);
            }
        }

        _initialized = true;
    }

    public virtual TK GetButton(int id)
    {
        TK button;
        if (_buttonsMap != null && _buttonsMap.TryGetValue(id, out button))
        {
            return button;
        }

        // An unknown id, or a lookup before initialization, yields default(TK), which is null for
        // reference types.
        return default(TK);
    }

    public virtual System.Int32 GetButtonCount()
    {
        return _buttonsMap != null ? _buttonsMap.Count : 0;
    }
}
