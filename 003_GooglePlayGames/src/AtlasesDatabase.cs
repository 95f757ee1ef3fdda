/// <summary>
/// Places of sprites inside atlas textures, read from the "atlases" table. Each row holds the atlas
/// type, the sprite name, the atlas name and the x, y, width and height of the sprite.
/// </summary>
public class AtlasesDatabase : GenericDatabaseParser<AtlasDatabaseKey, CustomSpriteInfo>
{
	private static AtlasesDatabase _instance;

	public static AtlasesDatabase Instance
	{
		get { return _instance ?? (_instance = new AtlasesDatabase()); }
	}

	public AtlasesDatabase() : base(7, "atlases")
	{
	}

	protected override void ParseData(string[] data)
	{
		var key = new AtlasDatabaseKey((EAtlasType)int.Parse(data[0]), data[1]);
		// Add throws on a duplicate sprite, and int.Parse throws on a non-numeric field.
		Database.Add(key, new CustomSpriteInfo(null, data[2], int.Parse(data[3]), int.Parse(data[4]), int.Parse(data[5]), int.Parse(data[6])));
	}
}
