/*
 * Maps an asset bundle file name to its full path through FileLocationConsts.GetAssetBundlePath.
 */
using UnityEngine;

public class AssetPathResolver
{
    public static AssetPathResolver Instance { get { return INSTANCE; }  }
    private static readonly AssetPathResolver INSTANCE = new AssetPathResolver();

    public AssetPathResolver()
    {
    }

    public void Clear()
    {

    }

    public string Resolve(string assetName)
    {
        return FileLocationConsts.GetAssetBundlePath(assetName);
    }
}
