/*
 * Adds dead and decayed flags for one character to the shared indicators and applies server
 * indicator messages to them. Assign ignores messages that match the current values. Otherwise it
 * plays the rise or death transition on the owning character, copies life, mana, stamina, expower
 * and both flags, and then raises a single change event. The IsDead and IsDecayed setters raise
 * the event only when the value actually changes.
 */
using Transport.Messages.Responses.Combat;

public class CharacterIndicators : BaseIndicators
{
    private bool _dead;
    private bool _decayed;
    private readonly AbstractCharacter _ownerCharacter;

    public CharacterIndicators(AbstractCharacter owner)
    {
        _ownerCharacter = owner;
    }

    public int UserId { get; set; }

    /// <summary>
    /// Plays the death animation only on the change from alive to non-positive life. Example: not
    /// dead with life 0 plays it; already dead, or life 5, does nothing.
    /// </summary>
    private void checkDead(int value)
    {
        if (!IsDead && value <= 0)
        {
            _ownerCharacter.PlayDeathAnimation();
            _dead = true;
        }
    }

    protected override void checkAlive(int value)
    {
        if (IsDead && value > 0)
        {
            _dead = false;
            _ownerCharacter.PlayRiseAnimation();
            _ownerCharacter.RecalculateCapsuleHeight();
        }
    }

    public bool IsDead
    {
        get { return _dead; }
        set
        {
            if (_dead != value)
            {
                _dead = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public bool IsDecayed
    {
        get { return _decayed; }
        set
        {
            if (_decayed != value)
            {
                _decayed = value;
                fireIndicatorsChangedEvent();
            }
        }
    }

    public void Assign(CharacterIndicatorsMessage message)
    {
        if (!EqualsWithMessage(message))
        {
            // checkAlive runs first, so a dead character receiving positive life rises; checkDead
            // then sees the updated flag. Both only drive animation, because _dead is overwritten
            // from the message right after.
            checkAlive(message.CurrentLife);
            checkDead(message.CurrentLife);
            _currentLife = message.CurrentLife;
            _currentMana = message.CurrentMana;
            _currentStamina = message.CurrentStamina;
            _currentExpower = message.CurrentExpower;
            _maxLife = message.MaxLife;
            _maxMana = message.MaxMana;
            _maxStamina = message.MaxStamina;
            _maxExpower = message.MaxExpower;
            _dead = message.Dead ?? false;
            _decayed = message.Decayed ?? false;
            fireIndicatorsChangedEvent();
        }
    }

    private bool EqualsWithMessage(CharacterIndicatorsMessage message)
    {
        // A null Dead or Decayed in the message never equals a bool here, so such a message is
        // always applied.
        return UserId == message.UserId &&
            CurrentLife == message.CurrentLife &&
            MaxLife == message.MaxLife &&
            CurrentMana == message.CurrentMana &&
            MaxMana == message.MaxMana &&
            CurrentStamina == message.CurrentStamina &&
            MaxStamina == message.MaxStamina &&
            CurrentExpower == message.CurrentExpower &&
            MaxExpower == message.MaxExpower &&
            IsDead == message.Dead &&
            IsDecayed == message.Decayed;
    }

    public override bool Equals(CharacterIndicators target)
    {
        if (base.Equals(target)) return true;
        return UserId == target.UserId &&
            IsDead == target.IsDead &&
            IsDecayed == target.IsDecayed;
    }
}
