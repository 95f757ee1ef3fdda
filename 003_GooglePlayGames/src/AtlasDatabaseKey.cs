/// <summary>
/// Key of AtlasesDatabase: the atlas type and the sprite name; equal pairs give equal keys.
/// </summary>
public struct AtlasDatabaseKey
{
	private readonly EAtlasType _atlas;
	private readonly string _spriteName;

	public AtlasDatabaseKey(EAtlasType atlas, string spriteName)
	{
		_atlas = atlas;
		_spriteName = spriteName;
	}

	public override bool Equals(object obj)
	{
		if (!(obj is AtlasDatabaseKey))
		{
			return false;
		}
		var other = (AtlasDatabaseKey)obj;
		return _atlas == other._atlas && _spriteName == other._spriteName;
	}

	public override int GetHashCode()
	{
		return ((int)_atlas * 397) ^ (_spriteName != null ? _spriteName.GetHashCode() : 0);
	}
}
