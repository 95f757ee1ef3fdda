/*
 * Extends the base indicators with time-based regeneration of life, mana and stamina. Assign takes
 * values from a server message and restarts the clock. RefreshIndicators then computes how much
 * has regenerated since, keeps it in separate fields capped at each maximum, and the overridden
 * getters add it to the stored values. Changing RegenerationTime folds the gains into the stored
 * values and notifies RegenerationTimeChangedEvent subscribers.
 */
using System;
using Transport.Messages.Common.User;
using UnityEngine;

public class UserIndicators: BaseIndicators
{
    public event Action<int> RegenerationTimeChangedEvent;

    private DateTime _inticatorsUpdateTime;
    /// <summary>
    /// Milliseconds to regenerate from zero to full; 0 disables regeneration.
    /// </summary>
    private int _regenerationTime;

    private int _regeneratedLife;
    private int _regeneratedMana;
    private int _regeneratedStamina;

    /// <summary>
    /// Only the getters are overridden; the inherited setters write the stored value without the
    /// regenerated part.
    /// </summary>
    public override int CurrentLife { get { return _currentLife + _regeneratedLife; } }
    public override int CurrentMana { get { return _currentMana + _regeneratedMana; } }
    public override int CurrentStamina { get { return _currentStamina + _regeneratedStamina; } }

    /// <summary>
    /// Regenerated amounts are cleared before the comparison, so the getters return the stored
    /// values and the message is compared against them. The clock restarts even when nothing
    /// differs and no event fires. Energy maps to stamina and charges to expower.
    /// </summary>
    public virtual void Assign(UserIndicatorsMessage message)
    {
        _inticatorsUpdateTime = DateTime.Now;
        _regeneratedLife = 0;
        _regeneratedMana = 0;
        _regeneratedStamina = 0;
        if (!EqualsWithMessage(message))
        {
            _currentLife = message.CurrentLife;
            _currentMana = message.CurrentMana;
            _currentStamina = message.CurrentEnergy;
            _currentExpower = message.CurrentCharges;

            _maxLife = message.MaxLife;
            _maxMana = message.MaxMana;
            _maxStamina = message.MaxEnergy;
            _maxExpower = message.MaxCharges;
            fireIndicatorsChangedEvent();
        }
    }

    private bool EqualsWithMessage(UserIndicatorsMessage message)
    {
        return CurrentLife == message.CurrentLife
               && MaxLife == message.MaxLife
               && CurrentMana == message.CurrentMana
               && MaxMana == message.MaxMana
               && CurrentStamina == message.CurrentEnergy
               && MaxStamina == message.MaxEnergy
               && CurrentExpower == message.CurrentCharges
               && MaxExpower == message.MaxCharges;
    }

    public void RefreshIndicators()
    {
        if (_regenerationTime == 0)
        {
            return;
        }

        // Example: MaxLife 200, _regenerationTime 60000 (60 s) and 15 s elapsed give 200 / 60 × 15
        // = 50. With stored life 180 the gain is capped at 20, so CurrentLife reads 200.
        float elapsed = (float)(DateTime.Now - _inticatorsUpdateTime).TotalSeconds;
        int regeneratedLife = GetDeltaValue(MaxLife, _currentLife, Mathf.RoundToInt((MaxLife / (_regenerationTime / 1000f)) * elapsed));
        int regeneratedMana = GetDeltaValue(MaxMana, _currentMana, Mathf.RoundToInt((MaxMana / (_regenerationTime / 1000f)) * elapsed));
        int regeneratedStamina = GetDeltaValue(MaxStamina, _currentStamina, Mathf.RoundToInt((MaxStamina / (_regenerationTime / 1000f)) * elapsed));
        // The event fires only when a regenerated amount changes, so repeated calls with the same
        // result raise nothing.
        if (_regeneratedLife != regeneratedLife || _regeneratedMana != regeneratedMana || _regeneratedStamina != regeneratedStamina)
        {
            _regeneratedLife = regeneratedLife;
            _regeneratedMana = regeneratedMana;
            _regeneratedStamina = regeneratedStamina;
            fireIndicatorsChangedEvent();
        }
    }

    public int RegenerationTime
    {
        get
        {
            return _regenerationTime;
        }
        set
        {
            if (_regenerationTime != value)
            {
                // The old rate is applied first: the gains so far are folded into the base values
                // and the clock restarts, so nothing already gained is lost when the rate
                // changes.
                if (_regenerationTime != 0)
                {
                    RefreshIndicators();
                    _regenerationTime = value;
                    int current = _currentLife + GetDeltaValue(MaxLife, _currentLife, _regeneratedLife);
                    _regeneratedLife = 0;
                    int manaValue = _currentMana + GetDeltaValue(MaxMana, _currentMana, _regeneratedMana);
                    _regeneratedMana = 0;
                    int staminaValue = _currentStamina + GetDeltaValue(MaxStamina, _currentStamina, _regeneratedStamina);
                    _regeneratedStamina = 0;
                    _inticatorsUpdateTime = DateTime.Now;
                    UpdateCurrentValues(current, manaValue, staminaValue, CurrentExpower);
                }
                else
                {
                    // Going from 0 to a rate does not restart the clock, so the next refresh
                    // measures from the last Assign or fold.
                    _regenerationTime = value;
                }

                // Subscribers get the new value on every change, including a change to 0.
                if (RegenerationTimeChangedEvent != null)
                {
                    RegenerationTimeChangedEvent(_regenerationTime);
                }
            }
        }
    }

    /// <summary>
    /// Returns how much may be added: nothing when current already exceeds max, otherwise the
    /// lesser of the room left and the regenerated amount. Max 100, current 90 and regenerated 25
    /// give 10.
    /// </summary>
    private int GetDeltaValue(int max, int current, int regenerated)
    {
        if (current > max)
        {
            return 0;
        }
        return Math.Min(max - current, regenerated);
    }
}
