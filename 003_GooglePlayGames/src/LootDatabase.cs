using System.Collections.Generic;

/// <summary>
/// Loot of each monster race, read from the "loot" table: race, thing id, image, rarity,
/// probability, ability (empty for none) and ability level. Rows of one race gather in one list.
/// </summary>
public class LootDatabase : GenericDatabaseParser<int, List<LootData>>
{
	private static LootDatabase _instance;

	public static LootDatabase Instance
	{
		get { return _instance ?? (_instance = new LootDatabase()); }
	}

	public LootDatabase() : base(7, "loot")
	{
	}

	protected override void ParseData(string[] data)
	{
		int race = int.Parse(data[0]);
		List<LootData> loots;
		if (!Database.TryGetValue(race, out loots))
		{
			loots = new List<LootData>();
			Database.Add(race, loots);
		}
		// int.Parse throws on a non-numeric field.
		loots.Add(new LootData(int.Parse(data[1]), data[2], (EThingRarity)int.Parse(data[3]), (ELootProbability)int.Parse(data[4]),
			data[5].Length > 0 ? (EAbility?)int.Parse(data[5]) : null, int.Parse(data[6])));
	}
}
