/// <summary>
/// Callback receiving the chosen gender, race, class and login string.
/// </summary>
public delegate void CreateCharacterFormSubmitDelegate(EGender gender, ERaces race, ERPGClass rpgClass, string login);
