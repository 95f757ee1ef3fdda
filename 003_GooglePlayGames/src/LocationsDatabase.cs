using System.Globalization;

/// <summary>
/// Background sound of each map, read from the "locations" table: map id, sound name and volume
/// (with a '.' decimal point). An empty sound name leaves the music as it is.
/// </summary>
public class LocationsDatabase : GenericDatabaseParser<int, LocationInfo>
{
	private static LocationsDatabase _instance;

	public static LocationsDatabase Instance
	{
		get { return _instance ?? (_instance = new LocationsDatabase()); }
	}

	public LocationsDatabase() : base(3, "locations")
	{
	}

	protected override void ParseData(string[] data)
	{
		int mapId = int.Parse(data[0]);
		// Add throws on a duplicate id, and the Parse calls throw on a non-numeric field.
		Database.Add(mapId, new LocationInfo
		{
			BackgroundSound = data[1].Length > 0 ? data[1] : null,
			BgSoundVolume = float.Parse(data[2], CultureInfo.InvariantCulture)
		});
	}
}
