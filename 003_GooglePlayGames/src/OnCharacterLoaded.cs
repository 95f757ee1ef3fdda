/// <summary>
/// Called with a character once it has loaded.
/// </summary>
public delegate void OnCharacterLoaded(AbstractCharacter character);
