/// <summary>
/// Holds INDENT, a string of three spaces.
/// </summary>
public class StringConsts
{
	public const string INDENT = "   ";
}
