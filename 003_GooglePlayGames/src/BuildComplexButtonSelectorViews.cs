/// <summary>
/// Maps one SubButtonView list to another, which may differ from the input.
/// </summary>
public delegate System.Collections.Generic.IList<SubButtonView> BuildComplexButtonSelectorViews(
    System.Collections.Generic.IList<SubButtonView> views);
