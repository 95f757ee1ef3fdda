/*
 * Returns a text asset's contents with Regex.Unescape applied, so escapes such as \n become real
 * characters; returns null when GetData finds nothing.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class TextAssetBundleManager : AssetbundleManager<TextAsset>
{
    protected TextAssetBundleManager(string assetbundleName) : base(assetbundleName)
    {
    }

    public string GetString(string name)
    {
        var data = GetData(name);
        return data != null ? Regex.Unescape(data.text) : null;
    }
}
