/// <summary>
/// Immutable description of one loot entry: thing id, image name, rarity, probability, and an
/// optional ability with its level, all fixed in the constructor. Ability is nullable, so an entry
/// may carry none. AbilityLevel is stored as passed either way, and nothing here checks it.
/// </summary>
public class LootData
{
    private readonly int _thingId;
    private readonly string _image;
    private readonly EThingRarity rarity;
    private readonly ELootProbability _probability;
    private readonly EAbility? _ability;
    private readonly int abilityLevel;

    public LootData(int thingId, string image, EThingRarity rarity, ELootProbability probability, EAbility? ability, int abilityLevel)
    {
        _thingId = thingId;
        _image = image;
        this.rarity = rarity;
        _probability = probability;
        _ability = ability;
        this.abilityLevel = abilityLevel;
    }

    public int ThingId
    {
        get { return _thingId; }
    }

    public string Image
    {
        get { return _image; }
    }

    public EThingRarity Rarity
    {
        get { return rarity; }
    }

    public ELootProbability Probability
    {
        get { return _probability; }
    }

    public EAbility? Ability
    {
        get { return _ability; }
    }

    public int AbilityLevel
    {
        get { return abilityLevel; }
    }
}
