
/// <summary>
/// Item-to-string converter; contravariant in T, so a base-type converter fits derived types.
/// </summary>
public delegate string ConvertorToString<in T>(T item);
