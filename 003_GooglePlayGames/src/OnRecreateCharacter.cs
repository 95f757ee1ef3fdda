/// <summary>
/// Called with a character that is being recreated.
/// </summary>
public delegate void OnRecreateCharacter(AbstractCharacter character);
