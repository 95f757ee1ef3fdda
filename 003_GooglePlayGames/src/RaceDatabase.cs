/// <summary>
/// Race table read from the "races" table: race, level, rating, model, start attack, strike, death
/// and steps sound names, and the avatar sprite name. Empty sound names fall back to the defaults.
/// </summary>
public class RaceDatabase : GenericDatabaseParser<int, RaceData>
{
	private static RaceDatabase _instance;

	public static RaceDatabase Instance
	{
		get { return _instance ?? (_instance = new RaceDatabase()); }
	}

	public RaceDatabase() : base(9, "races")
	{
	}

	protected override void ParseData(string[] data)
	{
		int race = int.Parse(data[0]);
		// Add throws on a duplicate race, and int.Parse throws on a non-numeric field.
		Database.Add(race, new RaceData(race, int.Parse(data[1]), int.Parse(data[2]), data[3], data[4], data[5], data[6], data[7], data[8]));
	}
}
