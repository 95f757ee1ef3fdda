/// <summary>
/// Predicate passed to GetButtonsByRoundType to narrow the quick buttons.
/// </summary>
public delegate bool QuickButtonFilter<K>(K button) where K : IQuickButton;
