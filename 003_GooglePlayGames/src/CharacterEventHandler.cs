/// <summary>
/// Callback that receives an AbstractCharacter and returns nothing.
/// </summary>
public delegate void CharacterEventHandler(AbstractCharacter character);
