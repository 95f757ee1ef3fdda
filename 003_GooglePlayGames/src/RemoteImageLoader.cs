/*
 * Sprite-specialised BaseURILoader that allows up to five concurrent fetches and creates a new
 * InternalWebSpriteLoader for each one. Instance is assigned in Start.
 */
using UnityEngine;

public class RemoteImageLoader : BaseURILoader<Sprite>
{
    private static RemoteImageLoader _instance;
    private const int MAX_WWW = 5;

    protected void Start()
    {
        _instance = this;
    }

    public static RemoteImageLoader Instance { get { return _instance; } }

    protected override int GetMaxWWWLoaders()
    {
        return MAX_WWW;
    }

    protected override IInternalURILoader<Sprite> GetInternalURILoader()
    {
        return new InternalWebSpriteLoader();
    }
}
