/// <summary>
/// Maps integer ids to strings. ParseData takes each row, parses column 0 as the int key and stores
/// column 1 as the value. Instance and GetChessThingPrefabName both lazily create the same shared
/// instance before a lookup.
/// </summary>
public class ChessThingDatabase : GenericDatabaseParser<int, string>
{
	private static ChessThingDatabase _instance;

	public static ChessThingDatabase Instance
	{
		get { return _instance ?? (_instance = new ChessThingDatabase()); }
	}

	public ChessThingDatabase() : base(2, "chessThings")
	{
	}

	protected override void ParseData(string[] data)
	{
		int key = int.Parse(data[0]);
		Database.Add(key, data[1]);
	}

	public static string GetChessThingPrefabName(int thingId)
	{
		if (_instance == null)
		{
			_instance = new ChessThingDatabase();
		}
		return _instance.GetData(thingId);
	}
}
