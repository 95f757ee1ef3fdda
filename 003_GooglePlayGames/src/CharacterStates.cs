/*
 * Holds a character's current state groups. It marks them actual once they are assigned and
 * notifies subscribers through CharacterStatesChangedEvent on each assignment.
 */
using System.Collections.Generic;
using Transport.Messages.Responses.Combat.States;

public class CharacterStates
{
    public CharacterStates()
    {
    }

    public IList<StateGroup> States
    {
        get { return states; }
        set
        {
            states = value;
            actual = true;
            FireCharacterStatesChangedEvent(this);
        }
    }

    private void FireCharacterStatesChangedEvent(CharacterStates characterStates)
    {
        if (CharacterStatesChangedEvent != null)
        {
            CharacterStatesChangedEvent(characterStates);
        }
    }

    public void Clear()
    {
        // Empties the list in place and resets Actual without raising the change event.
        states.Clear();
        actual = false;
    }

    public event CharacterStatesChanged CharacterStatesChangedEvent;

    private bool actual;
    private IList<StateGroup> states = new List<StateGroup>();


    public bool Actual
    {
        get { return actual; }
    }
}
