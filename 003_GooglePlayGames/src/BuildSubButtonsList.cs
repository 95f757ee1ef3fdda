/// <summary>
/// Parameterless factory delegate that returns a list of SubButtonView objects.
/// </summary>
public delegate System.Collections.Generic.IList<SubButtonView> BuildSubButtonsList();
