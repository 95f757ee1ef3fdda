/*
 * Loads asset bundles from local file paths one request at a time, on a singleton MonoBehaviour.
 * LoadAssets wraps the list in an AssetLoadResults and puts it in one of three priority queues,
 * which are guarded by a lock. It starts the LoadNext coroutine only when no request is current.
 * LoadNext walks the request's assets in order and reuses bundles already held in
 * _loadedAssetbundles. For the others it downloads through WWW, reports progress and fires the
 * completion callback, then chains to the next queued request until the queues are empty. Clear
 * and the unload methods drop queued work, cancel the current request and release cached bundles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetLoader : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is null until this component has started.
    /// </summary>
    public static AssetLoader Instance { get; private set; }
    private static readonly object LOCK_OBJECT = new object();

    /// <summary>
    /// Request being processed, or null when idle; LoadAssets relies on this to avoid starting a
    /// second LoadNext chain.
    /// </summary>
    private AssetLoadResults _current;

    private readonly Queue<AssetLoadResults> _highPriorityQueue = new Queue<AssetLoadResults>();
    private readonly Queue<AssetLoadResults> _normalPriorityQueue = new Queue<AssetLoadResults>();
    private readonly Queue<AssetLoadResults> _lowPriorityQueue = new Queue<AssetLoadResults>();

    /// <summary>
    /// Bundles loaded successfully so far, keyed by AssetName; later requests for the same name
    /// reuse the stored AssetData.
    /// </summary>
    private readonly Dictionary<string, AssetData> _loadedAssetbundles = new Dictionary<string, AssetData>();

    protected void Start()
    {
        Instance = this;
    }

    public AssetLoadResults LoadAssets(IList<AssetData> assets, AssetsLoadProgress assetsLoadProgressCallback, AssetsLoaded assetsLoadedcallback)
    {
        return LoadAssets(assets, assetsLoadProgressCallback, assetsLoadedcallback, EPriority.NORMAL);
    }

    public AssetLoadResults LoadAssets(IList<AssetData> assets, AssetsLoaded assetsLoadedcallback)
    {
        return LoadAssets(assets, EPriority.NORMAL, assetsLoadedcallback);
    }

    public AssetLoadResults LoadAssets(IList<AssetData> assets, EPriority priority, AssetsLoaded assetsLoadedcallback)
    {
        return LoadAssets(assets, null, assetsLoadedcallback, priority);
    }

    public AssetLoadResults LoadAssets(IList<AssetData> assets, AssetsLoadProgress assetsLoadProgressCallback, AssetsLoaded assetsLoadedcallback, EPriority priority)
    {
        var results = new AssetLoadResults(assets, assetsLoadedcallback, assetsLoadProgressCallback);
        AddToQueue(priority, results);

        if (_current == null)
        {
            StartCoroutine(LoadNext());
        }

        return results;
    }

    private void AddToQueue(EPriority priority, AssetLoadResults result)
    {
        lock (LOCK_OBJECT)
        {
            switch (priority)
            {
                case EPriority.HIGH:
                    _highPriorityQueue.Enqueue(result);
                    break;
                case EPriority.NORMAL:
                    _normalPriorityQueue.Enqueue(result);
                    break;
                case EPriority.LOW:
                    _lowPriorityQueue.Enqueue(result);
                    break;
            }
        }
    }

    /// <summary>
    /// High is drained before normal and normal before low; FIFO order holds within each queue.
    /// </summary>
    private AssetLoadResults GetNext()
    {
        lock (LOCK_OBJECT)
        {
            if (_highPriorityQueue.Count > 0)
            {
                return _highPriorityQueue.Dequeue();
            }
            return _normalPriorityQueue.Count > 0 ? _normalPriorityQueue.Dequeue() : _lowPriorityQueue.Dequeue();
        }
    }

    private bool IsEmpty()
    {
        lock (LOCK_OBJECT)
        {
            return _highPriorityQueue.Count == 0 && _normalPriorityQueue.Count == 0 && _lowPriorityQueue.Count == 0;
        }
    }

    private IEnumerator LoadNext()
    {
        // Only reached after something was enqueued, either by LoadAssets or by the IsEmpty check
        // at the end of the previous run.
        _current = GetNext();
        if (!_current.Cancel)
        {
            var assetCount = _current.Assets.Count;

            // Reports 0 before any asset starts so the caller sees progress reset for this batch.
            _current.UpdateAssetsLoadProgress(null, 0, false);

            // Cancel is checked before each asset, so Clear stops the batch after the asset in
            // flight.
            for (var i = 0; i < assetCount && !_current.Cancel; i++)
            {
                var assetData = _current.Assets[i];
                AssetData loadedAssetData;

                // A cache hit replaces the list entry with the stored AssetData instead of
                // downloading again.
                if (!_loadedAssetbundles.TryGetValue(assetData.AssetName, out loadedAssetData))
                {
                    var assetName = NormalizeAssetName(assetData);
                    using (var www = new WWW(assetName))
                    {
                        var timeCounter = 0;
                        // Only Asset-type entries get polled progress while downloading; other
                        // types just wait on www below.
                        if (assetData.AssetType == AssetData.EAssetType.Asset)
                        {
                            _current.UpdateAssetsLoadProgress(assetData, timeCounter, false);
                            while (!www.isDone)
                            {
                                yield return new WaitForSeconds(0.05f);
                                timeCounter++;

                                _current.UpdateAssetsLoadProgress(assetData, timeCounter, false);
                            }
                        }

                        yield return www;

                        // A failed download is logged and skipped; the loop continues and the
                        // completion callback still fires.
                        if (string.IsNullOrEmpty(www.error))
                        {
                            var assetBundle = www.assetBundle;
                            yield return StartCoroutine(HandleAssetBundle(assetBundle, assetData, timeCounter));
                            // If the request was canceled while the bundle was being handled, the
                            // bundle is unloaded instead of cached.
                            if (_current.Cancel)
                            {
                                assetData.Unload(true);
                            }
                            else
                            {
                                _loadedAssetbundles[assetData.AssetName] = assetData;
                            }
                        }
                        else
                        {
                            Debug.LogError("Error loading asset '" + assetName + "' with error '" + www.error + "'");
                        }
                    }
                }
                else
                {
                    _current.Assets[i] = loadedAssetData;
                }
            }
        }

        // Fires for every batch, even one with failed assets, unless it was canceled.
        _current.FireAssetsLoadedEvent();

        // Chains to the next request while _current is still set, so LoadAssets does not start a
        // parallel chain meanwhile.
        if (!IsEmpty())
        {
            StartCoroutine(LoadNext());
        }
        else
        {
            _current = null;
        }
    }

    /// <summary>
    /// timeCounter continues from the download ticks, so the estimate keeps rising until it reaches
    /// the asset's capped share.
    /// </summary>
    private IEnumerator HandleAssetBundle(AssetBundle assetBundle, AssetData assetData, int timeCounter)
    {
        assetData.AssetBundle = assetBundle;

        if (assetData.AssetType == AssetData.EAssetType.Asset)
        {
            // With no main asset, the bundle is detached and the coroutine ends without reporting
            // this asset as done.
            if (assetData.MainAsset == null)
            {
                Debug.LogError("Main asset in " + assetData.AssetName + " is null");

                assetData.AssetBundle = null;
                yield break;
            }
            var request = assetBundle.LoadAssetAsync(assetData.MainAsset.name, typeof(Object));
            while (!request.isDone)
            {
                yield return new WaitForSeconds(0.05f);
                timeCounter++;

                _current.UpdateAssetsLoadProgress(assetData, timeCounter, false);
            }

            yield return request;
        }

        // Adds the asset's full size to the finished total.
        _current.UpdateAssetsLoadProgress(assetData, 0, true);
    }

    private string NormalizeAssetName(AssetData assetData)
    {
        var assetName = assetData.AssetName;

        if (!assetName.EndsWith(".assetbundle", System.StringComparison.Ordinal))
        {
            assetName += ".assetbundle";
        }

        assetName = "file:///" + AssetPathResolver.Instance.Resolve(assetName);
        return assetName;
    }

    /// <summary>
    /// Cancels pending and current work first, so nothing is added to the cache while it is being
    /// emptied.
    /// </summary>
    public void UnloadAllAssetbundlesOnNewSceneLoaded()
    {
        Clear();

        foreach (var assetData in _loadedAssetbundles.Values)
        {
            assetData.Unload(true);
        }
        _loadedAssetbundles.Clear();
    }

    public void UnloadAssetbundle(string assetName, bool unloadAll)
    {
        if (_loadedAssetbundles.ContainsKey(assetName))
        {
            var assetData = _loadedAssetbundles[assetName];
            assetData.Unload(unloadAll);
        }
    }

    /// <summary>
    /// Queued requests are dropped without any callback; the current one is only flagged, and
    /// LoadNext stops at its next check.
    /// </summary>
    public void Clear()
    {
        lock (LOCK_OBJECT)
        {
            _highPriorityQueue.Clear();
            _normalPriorityQueue.Clear();
            _lowPriorityQueue.Clear();
        }

        if (_current != null)
        {
            _current.Cancel = true;
        }
    }
}
