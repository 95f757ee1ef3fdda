/// <summary>
/// Profession view action: the ability and the detail button that was pressed.
/// </summary>
public delegate void ProfessionAction(EAbility ability, EProfessionDetailViewButton button);
