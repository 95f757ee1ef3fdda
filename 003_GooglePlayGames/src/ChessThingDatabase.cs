/// <summary>
/// Maps item ids to prefab names read from the chessThings asset data. Each row holds the id in
/// field 0 and the name in field 1.
/// </summary>
public class ChessThingDatabase : GenericDatabaseParser<int, string>
{
	private static ChessThingDatabase _instance;

	public ChessThingDatabase() : base(2, "database/database.assetbundle", "chessThings")
	{
	}

	protected override void parseData(string[] data)
	{
		int key = int.Parse(data[0]);
		// Add throws on a duplicate id, and int.Parse throws on a non-numeric id.
		database.Add(key, data[1]);
	}

	public static string GetChessThingPrefabName(int thingId)
	{
		// Created lazily on first lookup and then reused.
		if (_instance == null)
		{
			_instance = new ChessThingDatabase();
		}
		return _instance.GetData(thingId);
	}
}
