	/// <summary>
	/// Predicate over items of type T; contravariant, so a filter for a base type also accepts
	/// derived items.
	/// </summary>
	public interface IItemFilter<in T>
	{
		bool IsItemValid(T item);
	}
