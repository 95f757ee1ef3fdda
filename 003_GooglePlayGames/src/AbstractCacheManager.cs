/*
 * Caches values that arrive asynchronously over the network and passes each reply to every
 * callback waiting for it. OnInjected subscribes OnResponse to the response ids the subclass
 * lists, and OnDestroy clears all state and unsubscribes. Get answers from the cache at once when
 * it can. Otherwise it queues the callback, sending a request only for the first waiter on a key.
 * OnResponse parses the message, stores the value, then invokes and drops the queued callbacks for
 * that key.
 */
using System;
using System.Collections.Generic;
using UnityDI;

public abstract class AbstractCacheManager<K, T> : IDependent, IController
{
    private readonly IDictionary<K, T> _cache = new Dictionary<K, T>();
    private readonly IDictionary<K, Action<T>> _callbacksByKeys = new Dictionary<K, Action<T>>();

    public void OnInjected()
    {
        short[] responses = GetResponseIds();
        foreach (short responseId in responses)
        {
            NetworkConnection.Instance.AddMessageListener(responseId, OnResponse);
        }
    }
    
    public void Clear()
    {
        _cache.Clear();
        // Pending callbacks are dropped as well, so their callers are not called even if the reply
        // arrives later.
        _callbacksByKeys.Clear();
    }

    public void OnDestroy()
    {
        Clear();

        short[] responses = GetResponseIds();
        foreach (short responseId in responses)
        {
            NetworkConnection.Instance.RemoveMessageListener(responseId, OnResponse);
        }
    }

    public void Get(K key, Action<T> onValueReady)
    {
        T cachedValue;
        if (_cache.TryGetValue(key, out cachedValue))
        {
            onValueReady(cachedValue);
        }
        else
        {
            Action<T> action;
            if (_callbacksByKeys.TryGetValue(key, out action))
            {
                // A second Get for a key already awaiting a reply only appends its callback, so
                // one request serves both callers.
                _callbacksByKeys[key] = (Action<T>) Delegate.Combine(action, onValueReady);
            }
            else
            {
                _callbacksByKeys[key] = onValueReady;
                SendGetDescriptionRequest(key);
            }
        }
    }

    private void OnResponse(object msg)
    {
        K key;
        T value;
        ParseResponse(msg, out key, out value);

        // A reply is cached even when no Get is waiting for its key, and a later reply for the
        // same key overwrites the stored value.
        _cache[key] = value;
        
        Action<T> action;
        if (_callbacksByKeys.TryGetValue(key, out action))
        {
            if (action != null)
            {
                action(value);
            }
            _callbacksByKeys.Remove(key);
        }
    }

    protected abstract short[] GetResponseIds();
    protected abstract void ParseResponse(object msg, out K key, out T value);
    protected abstract void SendGetDescriptionRequest(K key);
}
