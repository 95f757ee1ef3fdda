using System;

/// <summary>
/// One entry of the header table stored in a scene bundle (SceneAssetbundleHeader.headers).
/// </summary>
[Serializable]
public class AssetHeader
{
}
