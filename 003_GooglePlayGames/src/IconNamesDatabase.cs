/// <summary>
/// Maps sprite names to icon names, read from the "iconNames" table of two fields per row.
/// </summary>
public class IconNamesDatabase : GenericDatabaseParser<string, string>
{
	private static IconNamesDatabase _instance;

	public static IconNamesDatabase Instance
	{
		get { return _instance ?? (_instance = new IconNamesDatabase()); }
	}

	public IconNamesDatabase() : base(2, "iconNames")
	{
	}

	protected override void ParseData(string[] data)
	{
		// Add throws on a duplicate sprite name.
		Database.Add(data[0], data[1]);
	}
}
