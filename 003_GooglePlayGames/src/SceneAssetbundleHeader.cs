/*
 * ScriptableObject holding an array of AssetHeader entries, under the HeaderAssetName constant.
 */
using UnityEngine;

public class SceneAssetbundleHeader : ScriptableObject
{
    public const string HeaderAssetName = "HEADER";
    public AssetHeader[] headers;
}
