/// <summary>
/// The class-skill tree read from the "classSkills" table. Each row holds the id, active (0 or 1),
/// the parent id, elite (0 or 1) and the subclasses it adds, excludes and needs.
/// </summary>
public class ClassSkillsDatabase : GenericDatabaseParser<int, ClassSkillsDatabaseRow>
{
	private static ClassSkillsDatabase _instance;

	public static ClassSkillsDatabase Instance
	{
		get { return _instance ?? (_instance = new ClassSkillsDatabase()); }
	}

	public ClassSkillsDatabase() : base(7, "classSkills")
	{
	}

	protected override void ParseData(string[] data)
	{
		int id = int.Parse(data[0]);
		// Add throws on a duplicate id, and int.Parse throws on a non-numeric field.
		Database.Add(id, new ClassSkillsDatabaseRow(id, data[1] == "1", int.Parse(data[2]), data[3] == "1",
			int.Parse(data[4]), int.Parse(data[5]), int.Parse(data[6])));
	}
}
