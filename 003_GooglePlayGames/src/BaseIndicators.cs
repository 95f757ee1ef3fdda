/*
 * Holds a character's current and maximum life, mana, stamina and expower, and raises
 * IndicatorsChangedEvent whenever a write actually changes a value. Each setter compares before
 * storing, so assigning the same value again raises no event. UpdateCurrentValues sets the four
 * current values together and fires at most one event. Subclasses can override the current-value
 * properties and the checkAlive hook. Equals reads through the properties, so those overrides take
 * part in the comparison.
 */
using System;

public class BaseIndicators
{
    protected int _currentLife;
    protected int _currentMana;
    protected int _currentStamina;
    protected int _currentExpower;

    protected int _maxLife;
    protected int _maxMana;
    protected int _maxStamina;
    protected int _maxExpower;

    /// <summary>
    /// Set to true by the first fired change event and never reset here; Initialized exposes it.
    /// </summary>
    public bool _initialized = false;

    public event Action IndicatorsChangedEvent;

    public virtual int CurrentLife
    {
        get { return _currentLife; }
        set
        {
            if (_currentLife != value)
            {
                // Called with the new value before it is stored, so an override can still compare
                // it with the unchanged _currentLife.
                checkAlive(value);
                _currentLife = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    protected virtual void checkAlive(int value)
    {
        // empty impl don't remove
    }

    public int MaxLife
    {
        get { return _maxLife; }
        set
        {
            if (_maxLife != value)
            {
                _maxLife = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public virtual int CurrentMana
    {
        get { return _currentMana; }
        set
        {
            if (_currentMana != value)
            {
                _currentMana = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public int MaxMana
    {
        get { return _maxMana; }
        set
        {
            if (_maxMana != value)
            {
                _maxMana = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public virtual int CurrentStamina
    {
        get { return _currentStamina; }
        set
        {
            if (_currentStamina != value)
            {
                _currentStamina = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public int MaxStamina
    {
        get { return _maxStamina; }
        set
        {
            if (_maxStamina != value)
            {
                _maxStamina = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public int CurrentExpower
    {
        get { return _currentExpower; }
        set
        {
            if (_currentExpower != value)
            {
                _currentExpower = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public int MaxExpower
    {
        get { return _maxExpower; }
        set
        {
            if (_maxExpower != value)
            {
                _maxExpower = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    /// <summary>
    /// Writes the fields directly rather than through the setters, so checkAlive is not called and
    /// at most one event is raised for all four changes. Example: if only mana differs, isChanged
    /// becomes true once and one event fires; if nothing differs, no event fires.
    /// </summary>
    public void UpdateCurrentValues(int currentLife, int currentMana, int currentStamina, int currentExpower)
    {
        bool isChanged = false;

        if (_currentLife != currentLife)
        {
            _currentLife = currentLife;
            isChanged = true;
        }

        if (_currentMana != currentMana)
        {

            _currentMana = currentMana;
            isChanged = true;
        }

        if (_currentStamina != currentStamina)
        {
            _currentStamina = currentStamina;
            isChanged = true;
        }

        if (_currentExpower != currentExpower)
        {
            _currentExpower = currentExpower;
            isChanged = true;
        }

        if (isChanged)
        {
            fireIndicatorsChangedEvent();
        }
    }

    /// <summary>
    /// Marks the indicators initialized even when no handler is subscribed, then invokes the
    /// handlers.
    /// </summary>
    protected void fireIndicatorsChangedEvent()
    {
        _initialized = true;
        if (IndicatorsChangedEvent != null)
        {
            IndicatorsChangedEvent();
        }
    }

    /// <summary>
    /// Returns false for null. Otherwise all eight pairs, current and maximum, must match, read
    /// through the properties of both objects.
    /// </summary>
    public virtual bool Equals(CharacterIndicators target)
    {
        if (target == null)
        {
            return false;
        }
        return CurrentLife == target.CurrentLife
               && MaxLife == target.MaxLife
               && CurrentMana == target.CurrentMana
               && MaxMana == target.MaxMana
               && CurrentStamina == target.CurrentStamina
               && MaxStamina == target.MaxStamina
               && CurrentExpower == target.CurrentExpower
               && MaxExpower == target.MaxExpower;
    }

    public bool Initialized { get { return _initialized; } }

    /// <summary>
    /// Clamps CurrentExpower to the range 0..20: -3 gives 0, 25 gives 20, and 7 stays 7.
    /// </summary>
    public int GetBoundedExpower()
    {
        int result = CurrentExpower;
        if (result < 0)
        {
            result = 0;
        }
        else if (result > 20)
        {
            result = 20;
        }
        return result;
    }
}
