/// <summary>
/// Callback that receives an AssetLoadResults object and returns nothing.
/// </summary>
public delegate void AssetsLoaded(AssetLoadResults results);
