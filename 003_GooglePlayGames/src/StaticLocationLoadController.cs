/*
 * Builds a static location from its map data and binds the location's scene objects to game
 * actions. GetAssetDataToLoad must run first: it picks the assets to load and keeps the map's
 * scene object list. AssetDataLoaded later uses that list after instantiating the loaded assets.
 * For each listed object an interaction event is found in the scene or added to the bottom panel.
 * A listener is then attached that opens an NPC dialog, changes location or opens a feature
 * controller. Feature controllers are resolved lazily, cached per type and destroyed with this
 * controller.
 */
using System.Collections.Generic;
using Transport.Messages.Common;
using Transport.Messages.Requests;
using Transport.Messages.Responses.Quest;
using UnityDI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StaticLocationLoadController : IDependent, ILocationLoadController, IController
{
    /// <summary>
    /// Set by GetAssetDataToLoad and read by RegisterInteractionHandlers; null until a map has been
    /// processed.
    /// </summary>
    private IList<SceneObjectInfo> _sceneObjectInfos;
    private IBottomPanel _bottomPanel;
    /// <summary>
    /// Set by the first accepted link or leave-town click, so repeated clicks send no further
    /// change request; nothing in this class clears it.
    /// </summary>
    private bool _linkActivated;
    /// <summary>
    /// Optional validator called before a location change; a subscriber cancels the change by
    /// setting IsValid to false on the passed data.
    /// </summary>
    public System.Action<ChangeLocationValidationData> ChangeLocationEvent;
    /// <summary>
    /// Feature controllers keyed by their type, filled by GetController and destroyed in OnDestroy.
    /// </summary>
    private readonly Dictionary<System.Type, IController> _dynamicControllers = new Dictionary<System.Type, IController>();

    [Dependency]
    public IUserData UserData { private get; set; }

    #region ILocationLoadController implementation

    public IList<AssetData> GetAssetDataToLoad(LocationMap map)
    {
        IList<AssetData> assetDatas = new List<AssetData>();
        foreach (MapElement mapElement in map.MapElements)
            if (mapElement.IsUnityElement)
            {
                // The path is normalized for every Unity element, including ones not queued below,
                // because the element keeps the normalized value.
                mapElement.Path = StringUtils.NormalizeAssetName(mapElement.Path);
                // Only elements whose Fighter value is 0 are queued as scene object assets here.
                if (mapElement.Fighter == 0)
                    assetDatas.Add(new AssetData(mapElement.Path, AssetData.EAssetType.SceneObject));
            }
        _sceneObjectInfos = map.SceneObjects;
        return assetDatas;
    }

    public void RequestNpcDetail(int npcId)
    {
        // A null lookup means this NPC has neither stored info nor a pending request yet.
        if (UserData.GetNpcInfo(npcId) == null)
        {
            // Prevents summon duplicate requests about npc while response is waited.
            UserData.AddNpcInfo(new NpcInfoResponseMessage { NpcId = npcId });
            NetworkConnection.Instance.SendRequest(new GetNpcDetailRequest(npcId));
        }
        // When this NPC was marked to open on location load, its dialog is requested once and the
        // mark is cleared, so later calls for the same NPC don't reopen it.
        if (UserData.NpcIdForOpenOnLocationLoad == npcId)
        {
            NetworkConnection.Instance.SendRequest(new QuestDialogRequest(npcId, 0, EForwardType.FORWARD_DIALOG, 0));
            UserData.NpcIdForOpenOnLocationLoad = null;
        }
    }

    private void OnNpcInfoResponse(object msg)
    {
        NpcInfoResponseMessage message = (NpcInfoResponseMessage)msg;
        UserData.AddNpcInfo(message);
    }

    private UnityEvent FindInteractionObject(SceneObjectInfo objectInfo)
    {
        // Returns the event that should trigger the object's action, or null when the named object
        // is not found, the bottom panel is unavailable or the interaction type is not handled;
        // the caller skips nulls.
        switch (objectInfo.InteractionType)
        {
            case EInteractionType.SceneButton:
                GameObject sceneButton = GameObject.Find(objectInfo.SceneObjectName);
                if (sceneButton != null)
                {
                    // The object found by name is expected to carry a Button component.
                    Button button = sceneButton.GetComponent<Button>();
                    return button.onClick;
                }
                break;

            case EInteractionType.BottomPanelButton:
                // Bottom panel buttons are created rather than found, with a localized label only
                // when Text is set.
                if (_bottomPanel != null)
                    return _bottomPanel.AddButton(EBottomPanelButtonType.General, AtlasUtils.GetBottomPanelSprite(objectInfo.AtlasType, objectInfo.SpriteName), objectInfo.Text != null ? ResourceStrings.GetString(objectInfo.Text) : null, objectInfo.ObjectType);
                break;

            case EInteractionType.BottomPanelReturnButton:
                if (_bottomPanel != null)
                    return _bottomPanel.AddButton(EBottomPanelButtonType.Return, AtlasUtils.GetBottomPanelSprite(objectInfo.AtlasType, objectInfo.SpriteName),
                        objectInfo.Text != null ? ResourceStrings.GetString(objectInfo.Text) : null, objectInfo.ObjectType);
                break;

            case EInteractionType.Collider:
                GameObject collider = GameObject.Find(objectInfo.SceneObjectName);
                // A new ColliderNotifyObject is added on each call, and its NotifyEvent becomes
                // the trigger.
                if (collider != null)
                    return collider.AddComponent<ColliderNotifyObject>().NotifyEvent;
                break;
        }
        return null;
    }

    #endregion

    public void AssetDataLoaded(AssetLoadResults results)
    {
        // Assets with an empty main asset are skipped. The rest are instantiated before handlers
        // are registered, because the handler lookups find scene objects by name.
        foreach (AssetData assetData in results.Assets)
            if (!assetData.EmptyMainAsset)
                Object.Instantiate(assetData.MainAsset);
        // Every object tagged "Sorting" that has a SpriteRenderer is moved to the "Sprites"
        // sorting layer.
        foreach (GameObject sortingObj in GameObject.FindGameObjectsWithTag("Sorting"))
        {
            SpriteRenderer spriteRenderer = sortingObj.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
                spriteRenderer.sortingLayerName = "Sprites";
        }

        RegisterInteractionHandlers();

        // Only the first world-space canvas is handled, even when no CameraControl exists, because
        // the loop breaks after it.
        foreach (Canvas renderModeCanvas in Object.FindObjectsOfType<Canvas>())
        {
            if (renderModeCanvas.renderMode == RenderMode.WorldSpace)
            {
                CameraControl cc = Object.FindObjectOfType<CameraControl>();
                if (cc != null)
                    cc.CameraRotationChangedEvent += () =>
                    {
                        // Each direct child of the canvas gets the camera's x rotation, with y and
                        // z zeroed. This is recomputed whenever the camera reports a rotation
                        // change.
                        Vector3 euler = new Vector3(cc.gridCamera.transform.rotation.eulerAngles.x, 0, 0);
                        foreach (Transform canvasElement in renderModeCanvas.transform)
                            canvasElement.eulerAngles = euler;
                    };
                break;
            }
        }
    }

    private void RegisterInteractionHandlers()
    {
        // Reads the list stored by GetAssetDataToLoad, so that call must come first.
        if (_sceneObjectInfos.Count == 0)
            return;
        foreach (SceneObjectInfo objectInfo in _sceneObjectInfos)
        {
            UnityEvent eventButton = FindInteractionObject(objectInfo);
            if (eventButton == null)
                continue;
            // The id is copied into a local that the listeners below capture.
            int id = objectInfo.Id;
            switch (objectInfo.ObjectType)
            {
                case EObjectType.Npc:
                    RequestNpcDetail(id);
                    // NPC details are requested at registration, while the dialog request is sent
                    // on each click.
                    eventButton.AddListener(() => NetworkConnection.Instance.SendRequest(new QuestDialogRequest(id, 0, EForwardType.FORWARD_DIALOG, 0)));
                    break;

                case EObjectType.Link:
                    eventButton.AddListener(() =>
                                                {
                                                    // Validation runs on every click, but only the first
                                                    // accepted click sends the request and shows the
                                                    // preloader.
                                                    if (!CheckChangeLocationEvent(id)) return;
                                                    if (!_linkActivated)
                                                    {
                                                        _linkActivated = true;
                                                        NetworkConnection.Instance.SendRequest(new ChangeMapRequest(id));
                                                        Preloader.Show(false, 0f);
                                                    }
                                                });
                    break;

                case EObjectType.Shop:
                    // Controllers are resolved at registration rather than on click, and objects
                    // of the same type share one cached instance.
                    ShopController storeController = GetController<ShopController>();
                    eventButton.AddListener(() => storeController.Open());
                    break;

                case EObjectType.RepairAllThings:
                    BlacksmithController repairController = GetController<BlacksmithController>();
                    eventButton.AddListener(() => repairController.RepairAllThings());
                    break;

                case EObjectType.RepairWornThings:
                    BlacksmithController repairController2 = GetController<BlacksmithController>();
                    eventButton.AddListener(() => repairController2.RepairWornThings());
                    break;

                case EObjectType.MarketBuy:
                    MarketBuyThingController mController2 = GetController<MarketBuyThingController>();
                    eventButton.AddListener(() => mController2.Open());
                    break;

                case EObjectType.MarketSell:
                    MarketSellThingController mController3 = GetController<MarketSellThingController>();
                    eventButton.AddListener(() => mController3.Open(UserMenuController.ETabs.Inventory));
                    break;

                case EObjectType.MarketOwnOffers:
                    MarketOwnOffersController mController4 = GetController<MarketOwnOffersController>();
                    eventButton.AddListener(() => mController4.Open());
                    break;

                case EObjectType.PersonalStorageGet:
                    StorageGetThingController pController2 = GetController<StorageGetThingController>();
                    eventButton.AddListener(() => pController2.Open());
                    break;

                case EObjectType.PersonalStoragePut:
                    StoragePutThingController pController3 = GetController<StoragePutThingController>();
                    eventButton.AddListener(() => pController3.Open());
                    break;

                case EObjectType.MagicBuy:
                    MagicShopController magicShopController = GetController<MagicShopController>();
                    eventButton.AddListener(() => magicShopController.Open());
                    break;

                case EObjectType.TallsRepartition:
                    RepartitionController repartitionController = GetController<RepartitionController>();
                    eventButton.AddListener(() => repartitionController.OpenTallsRepartitionDialog());
                    break;

                case EObjectType.LeaveTown:
                    eventButton.AddListener(() =>
                                                {
                                                    if (!CheckChangeLocationEvent(id)) return;
                                                    // From location 2, target 1000 is refused at level
                                                    // 15 or above and target 1002 below level 6. For
                                                    // example, a level 5 user choosing 1002 there sees
                                                    // the outworld notice and no request is sent.
                                                    if (UserData.CurrentLocationId == 2 && id == 1000 && UserData.UserInfo.Level >= 15)
                                                    {
                                                        AirMessageScript.ShowErrorNotification("messages.underground.level");
                                                        return;
                                                    }
                                                    if (UserData.CurrentLocationId == 2 && id == 1002 && UserData.UserInfo.Level < 6)
                                                    {
                                                        AirMessageScript.ShowErrorNotification("messages.outworld.level");
                                                        return;
                                                    }
                                                    if (!_linkActivated)
                                                    {
                                                        _linkActivated = true;
                                                        NetworkConnection.Instance.SendRequest(new LeaveTownRequest(id));
                                                        Preloader.Show(false, 0f);
                                                    }
                                                });
                    break;

                // Unknown object types log an error and get no listener.
                default:
                    Debug.LogError("Invalid scene object type");
                    continue;
            }
        }
    }

    private bool CheckChangeLocationEvent(int id)
    {
        // With no subscribers the change is always allowed. With several subscribers, they all
        // receive the same data object, and its IsValid after the last one decides.
        if (ChangeLocationEvent != null)
        {
            ChangeLocationValidationData validationData = new ChangeLocationValidationData(id, true);
            ChangeLocationEvent(validationData);
            if (!validationData.IsValid)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the cached instance for T, or resolves one from the global container and caches it;
    /// resolve failures reach the caller.
    /// </summary>
    private T GetController<T>() where T : IController
    {
        if (_dynamicControllers.ContainsKey(typeof(T)))
            return (T)_dynamicControllers[typeof(T)];
        T controller = DependencyContainer.GetContainer().Resolve<T>();
        _dynamicControllers.Add(typeof(T), controller);
        return controller;
    }

    private void InitBottomPanel()
    {
        // A missing IBottomPanel registration is tolerated: the exception is swallowed,
        // _bottomPanel stays null and bottom panel objects get no trigger.
        try
        {
            _bottomPanel = DependencyContainer.GetContainer().Resolve<IBottomPanel>();
        }
        catch (ContainerException)
        {
        }
    }

    #region IController implementation

    public void OnInjected()
    {
        // Registers the NPC info listener and resolves the optional bottom panel.
        NetworkConnection.Instance.AddMessageListener((short)ResponseConsts.GET_NPC_INFO_RESPONSE, OnNpcInfoResponse);
        InitBottomPanel();
    }

    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener((short)ResponseConsts.GET_NPC_INFO_RESPONSE, OnNpcInfoResponse);
        // Each cached feature controller is destroyed along with this one.
        foreach (IController controller in _dynamicControllers.Values)
            controller.OnDestroy();
    }

    public bool AfterLocationLoaded()
    {
        // Always reports the location as ready.
        return true;
    }

    #endregion
}
