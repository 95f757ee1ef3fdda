using UnityEngine;

/// <summary>
/// Base of the sound managers: audio clips from a bundle of the "sounds" folder.
/// </summary>
public abstract class SoundAssetBundleManager : AssetbundleManager<AudioClip>
{
    protected SoundAssetBundleManager(string assetbundleName) : base("sounds/" + assetbundleName)
    {
    }
}
