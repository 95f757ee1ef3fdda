/*
 * Generic cached loader for URI resources, where a subclass supplies the per-request loader and a
 * concurrency limit. Load answers from _cache at once, attaches further callbacks to a fetch that
 * is already pending for the same URI, or queues a new fetch. HandleQueue coroutines take queued
 * entries one at a time, store successes in the cache and fire every collected callback, then keep
 * going while entries remain. _busyWWW counts the fetches in flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseURILoader<T> : MonoBehaviour
{
    /// <summary>
    /// Count of fetches in progress; it goes up before each fetch and back down in the finally
    /// block, even if the coroutine errors.
    /// </summary>
    private int _busyWWW;

    protected abstract int GetMaxWWWLoaders();
    protected abstract IInternalURILoader<T> GetInternalURILoader();

    private readonly IDictionary<string, T> _cache = new Dictionary<string, T>();
    /// <summary>
    /// URIs with a fetch pending; this table merges duplicate requests so one download serves every
    /// caller.
    /// </summary>
    private readonly IDictionary<string, ResourceLoadingInfo<T>> _loadingAssets = new Dictionary<string, ResourceLoadingInfo<T>>();
    private readonly Queue<ResourceLoadingInfo<T>> _loadingQueue = new Queue<ResourceLoadingInfo<T>>();

    public void Load(string URI, System.Action<T> loadedCallback)
    {
        T cachedObject;
        if (_cache.TryGetValue(URI, out cachedObject))
        {
            loadedCallback(cachedObject);
        }
        else
        {
            ResourceLoadingInfo<T> loadingInfo;
            if(_loadingAssets.TryGetValue(URI, out loadingInfo))
            {
                loadingInfo.AddLoadCallback(loadedCallback);
            }
            else
            {
                loadingInfo = new ResourceLoadingInfo<T>(URI, loadedCallback);
                _loadingAssets.Add(loadingInfo.ResourceURI, loadingInfo);
                _loadingQueue.Enqueue(loadingInfo);

                // Starts another handler coroutine only while the in-flight count allows it;
                // otherwise the entry waits for a running handler to chain to it.
                if (_busyWWW <= GetMaxWWWLoaders())
                {
                    StartCoroutine(HandleQueue());
                }
            }
        }
    }

    private IEnumerator HandleQueue()
    {
        if(_loadingQueue.Count > 0)
        {
            var loadingInfo = _loadingQueue.Dequeue();
            // A fresh internal loader per fetch, so Value and error state never carry over between
            // URIs.
            var loader = GetInternalURILoader();
            _busyWWW++;
            try
            {
                yield return loader.Load(loadingInfo.ResourceURI);

                if (!loader.isError)
                {
                    _cache[loadingInfo.ResourceURI] = loader.Value;

                    loadingInfo.FireResourceLoaded(loader.Value);

                    // The URI leaves the loading table once its load finishes, so a later Load
                    // call for it starts a new fetch if needed.
                    _loadingAssets.Remove(loadingInfo.ResourceURI);
                }
                else
                {
                    // Callbacks registered for a failed URI are not invoked; removing the entry
                    // lets a later Load try again.
                    Debug.LogError(string.Format("Error loading asset '{0}' with error '{1}'", loadingInfo.ResourceURI, loader.Error));    
                    _loadingAssets.Remove(loadingInfo.ResourceURI);
                }
            }
            finally
            {
                _busyWWW--;
            }
            
            if (_loadingQueue.Count > 0)
            {
                StartCoroutine(HandleQueue());
            }
        }
    }

    public void Clear()
    {
        // Stopping coroutines leaves the finally blocks unrun, hence the counter reset below.
        StopAllCoroutines();
        _cache.Clear();
        _loadingAssets.Clear();
        _loadingQueue.Clear();

        _busyWWW = 0;
    }
}

/// <summary>
/// Collects every callback waiting on one URI in a multicast event so one result reaches all of
/// them.
/// </summary>
class ResourceLoadingInfo<T>
{
    private readonly string _resourceUri;

    public string ResourceURI { get { return _resourceUri; } }

    private event System.Action<T> OnResourceLoaded; 

    public ResourceLoadingInfo(string uri, System.Action<T> onLoaded)
    {
        _resourceUri = uri;
        OnResourceLoaded += onLoaded;
    }

    public void AddLoadCallback(System.Action<T> callback)
    {
        OnResourceLoaded += callback;
    }

    public void FireResourceLoaded(T obj)
    {
        // Copies the delegate before the null check so the invocation uses the same list that was
        // tested.
        var tmp = OnResourceLoaded;
        if (tmp != null)
        {
            tmp(obj);
        }
    }
}
