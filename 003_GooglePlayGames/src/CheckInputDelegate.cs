/// <summary>
/// Validator that takes text and must assign errorMessage through its out parameter.
/// </summary>
public delegate void CheckInputDelegate(string text, out string errorMessage);
