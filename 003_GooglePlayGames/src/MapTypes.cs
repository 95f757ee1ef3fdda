//константы из enum EMapType
public class MapTypes
{
	/// <summary>
	/// These values mirror the enum EMapType.
	/// </summary>
	public const int STATIC = 0;
	public const int COMBAT = 1;	
	public const int GLOBAL_MAP = 2;
}
