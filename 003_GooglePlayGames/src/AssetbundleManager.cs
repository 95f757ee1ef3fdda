/*
 * Opens one named AssetBundle on demand and caches assets read from it, sharing each open bundle
 * between instances through a static table keyed by bundle name. GetData opens or joins the bundle
 * on first use and raises its usage count, then returns a cached asset or loads it by the name a
 * subclass builds in GetFullName. Clear drops this instance's share and unloads the bundle when
 * the count reaches zero; ForceClear unloads it at once.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AssetbundleManager<T> where T : Object
{
    /// <summary>
    /// Being static in a generic class, one such table exists per asset type T.
    /// </summary>
    private static readonly Dictionary<string, AssetBundleData> Assetbundles = new Dictionary<string, AssetBundleData>();
    private readonly string _assetbundleName;
    private AssetBundleData _assetbundleData;

    protected AssetbundleManager(string assetbundleName)
    {
        _assetbundleName = assetbundleName;
    }

    protected class AssetBundleData
    {
        public readonly Dictionary<string, T> Resources = new Dictionary<string, T>(); 
        public int UsageCount { get; set; }
        public AssetBundle AssetBundle { get; set; }
    }

    protected abstract string GetFullName(string name);

    protected virtual void InitAssetbundle(AssetBundleData assetbundle)
    {
    }

    protected virtual T LoadAsset(string fullname)
    {
        return _assetbundleData.AssetBundle.LoadAsset<T>(fullname);
    }

    public T GetData(string name)
    {
        if (_assetbundleData == null)
        {
            // Joining a bundle that another instance opened counts as one more user.
            if (Assetbundles.TryGetValue(_assetbundleName, out _assetbundleData))
            {
                _assetbundleData.UsageCount++;
            }
            else
            {
                var path = AssetPathResolver.Instance.Resolve(_assetbundleName + ".assetbundle");
                var bundle = AssetBundle.LoadFromFile(path);
                // On a failed load nothing is stored, the error below is logged, and a later call
                // tries again.
                if (bundle != null)
                {
                    _assetbundleData = new AssetBundleData {UsageCount = 1, AssetBundle = bundle};
                    // Subclass setup runs before the entry becomes visible to other instances.
                    InitAssetbundle(_assetbundleData);
                    Assetbundles.Add(_assetbundleName, _assetbundleData);
                }
            }
        }
                                
        if (_assetbundleData != null)
        {
            T data;
            var fullname = GetFullName(name);
            if (!_assetbundleData.Resources.TryGetValue(fullname, out data))
            {
                data = LoadAsset(fullname);
                // Missing assets are not cached, so each request for one goes to the bundle again.
                if (data != null)
                {
                    _assetbundleData.Resources.Add(fullname, data);
                }
            }
                        
            return data;
        }
        
        Debug.LogError("Error loading " + _assetbundleName);
        return null;
    }

    public virtual void Clear()
    {
        if (_assetbundleData != null)
        {
            _assetbundleData.UsageCount--;
            if (_assetbundleData.UsageCount == 0)
            {
                ForceClear();
            }
            _assetbundleData = null;
        }
    }

    public void ForceClear()
    {
        if (_assetbundleData != null)
        {
            Assetbundles.Remove(_assetbundleName);
            // Unload(true) also destroys assets already loaded from the bundle.
            _assetbundleData.AssetBundle.Unload(true);
            _assetbundleData = null;
        }
    }
}
