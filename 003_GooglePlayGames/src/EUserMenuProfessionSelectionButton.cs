/// <summary>
/// Profession-selection buttons in the user menu, numbered 1 to 4.
/// </summary>
public enum EUserMenuProfessionSelectionButton {
	SURVIVAL = 1,
	LOOT = 2,
	CRAFT = 3,
	OTHER = 4
}
