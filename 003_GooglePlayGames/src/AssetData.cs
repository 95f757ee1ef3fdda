using UnityEngine;

/// <summary>
/// One bundle requested from AssetLoader: its name and kind, then the loaded bundle and its main
/// asset. Empty means the bundle did not load (or was unloaded).
/// </summary>
public class AssetData
{
    public enum EAssetType
    {
        Asset,
        BodyPart,
        Character,
        Horse,
        SceneObject
    }

    private readonly string _assetName;
    private readonly EAssetType _assetType;
    private AssetBundle _assetBundle;
    private Object _mainAsset;

    public AssetData(string assetName, EAssetType assetType)
    {
        _assetName = assetName;
        _assetType = assetType;
    }

    public string AssetName { get { return _assetName; } }

    public EAssetType AssetType { get { return _assetType; } }

    /// <summary>
    /// Setting the bundle also takes its main asset, which stays after Unload(false).
    /// </summary>
    public AssetBundle AssetBundle
    {
        get { return _assetBundle; }
        set
        {
            _assetBundle = value;
            _mainAsset = value != null ? value.mainAsset : null;
        }
    }

    public Object MainAsset { get { return _mainAsset; } }

    public bool Empty { get { return _assetBundle == null; } }

    public bool EmptyMainAsset { get { return _mainAsset == null; } }

    public T LoadAsset<T>(string name) where T : Object
    {
        return _assetBundle != null ? _assetBundle.LoadAsset<T>(name) : null;
    }

    public void Unload(bool unloadAllLoadedObjects)
    {
        if (_assetBundle != null)
        {
            _assetBundle.Unload(unloadAllLoadedObjects);
            _assetBundle = null;
        }
        if (unloadAllLoadedObjects)
        {
            _mainAsset = null;
        }
    }
}
