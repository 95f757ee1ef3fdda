/// <summary>
/// Callback that receives a CharacterStates object and returns nothing.
/// </summary>
public delegate void CharacterStatesChanged(CharacterStates characterStates);
