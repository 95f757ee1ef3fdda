using System;
using Transport.Messages.Responses.Locations;
using UnityDI;

/// <summary>
/// Takes the location the server sends (message 7), loads its scene and, once the scene's
/// initializer reports SceneLoaded, its assets through the scene's ILocationLoadController. A
/// delayed location (sent during a fight) waits for LoadDelayedLocation.
/// </summary>
public class SceneLoader : ISceneLoader, IDependent
{
    private LocationMap _delayedMap;
    private LocationMap _map;
    private ILocationLoadController _loadController;

    [Dependency]
    public IUserData UserData { private get; set; }

    public event Action OnStart;
    public event Action OnComplete;

    public bool IsBeingRendered { get; private set; }

    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.MAP_RESPONCE, OnLocationResponse);
    }

    private void OnLocationResponse(object msg)
    {
        var message = (LocationResponseMessage) msg;
        var map = new LocationMap(message.LocationXml);
        if (message.Delayed)
        {
            _delayedMap = map;
        }
        else
        {
            _delayedMap = null;
            StartLoading(map);
        }
    }

    public void LoadDelayedLocation()
    {
        if (_delayedMap != null)
        {
            var map = _delayedMap;
            _delayedMap = null;
            StartLoading(map);
        }
    }

    /// <summary>
    /// Combat data must exist before the combat scene's controllers are injected.
    /// </summary>
    private void StartLoading(LocationMap map)
    {
        _map = map;
        if (map.Scene == EUnityScene.CombatLocation)
        {
            UserData.PrepareToNewCombat();
        }
        IsBeingRendered = true;
        if (OnStart != null)
        {
            OnStart();
        }
        Preloader.Show(true, 0f);
        SceneWorkFlow.LoadScene(map.Scene);
    }

    /// <summary>
    /// Called by every scene initializer; only a scene loaded for a location has work here.
    /// </summary>
    public void SceneLoaded()
    {
        _loadController = DependencyContainer.ResolveController<ILocationLoadController>();
        if (_map == null || _loadController == null)
        {
            return;
        }
        // The preloader shown before the switch went with the old scene.
        Preloader.Show(true, 0f);
        AssetLoader.Instance.LoadAssets(_loadController.GetAssetDataToLoad(_map), Preloader.UpdateMainIndicator, OnAssetsLoaded);
    }

    /// <summary>
    /// A controller whose AfterLocationLoaded returns false closes the preloader itself later.
    /// </summary>
    private void OnAssetsLoaded(AssetLoadResults results)
    {
        _map = null;
        _loadController.AssetDataLoaded(results);
        var loaded = _loadController.AfterLocationLoaded();
        NetworkConnection.Instance.SendRequest(new MapLoadedRequest());
        if (loaded)
        {
            Preloader.Close();
        }
        else
        {
            Preloader.Wait();
        }
        IsBeingRendered = false;
        if (OnComplete != null)
        {
            OnComplete();
        }
    }
}
