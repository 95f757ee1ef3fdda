/*
 * Loads a combat map in two steps driven by the location loader. GetAssetDataToLoad records the
 * map size, selection color, passable cells and fighter elements in combat data and returns a
 * deduplicated list of assets to load. AssetDataLoaded then instantiates the scene objects, stores
 * the character assets, attaches the hex grid to the first scene object, applies the camera
 * constraint and ambient light, and finally tells CombatController the scene is ready.
 */
using System.Collections.Generic;
using UnityDI;
using UnityEngine;
using Object = UnityEngine.Object;

public class CombatLocationLoadController : IDependent, ILocationLoadController, IController
{
    [Dependency]
    public IUserData UserData { private get; set; }

    public void OnInjected()
    {
    }

    public IList<AssetData> GetAssetDataToLoad(LocationMap map)
    {
        var combatData = GetCombatData();

        combatData.MapSize = map.Size;
        int passableElementId = map.GetPassableElementId();
        if (map.SelectionColor != null)
        {
			// The color is packed as 0xRRGGBB; e.g. 0x336699 gives R 0x33, G 0x66, B 0x99, with
			// alpha fixed at 255.
			combatData.WalkSelectionColor = new Color32((byte)(map.SelectionColor.Value >> 16), (byte)(map.SelectionColor.Value >> 8), (byte)map.SelectionColor.Value, 255);
        }

        var mapElements = new Dictionary<int,MapElement>();
        foreach (var mapPart in map.MapParts)
        {
            // Only parts whose element id equals the map's passable element id become passable
            // cells.
            if(mapPart.ElementId == passableElementId)
            {
                combatData.AddPassableCell(OffsetCoord.createByServerCoords(mapPart.X, mapPart.Y));
            }
        }

        var result = new List<AssetData>();
        var already = new HashSet<string>();
        foreach (var mapElement in map.MapElements)
        {
            mapElement.Path = StringUtils.NormalizeAssetName(mapElement.Path);
            // A non-fighter element is loaded as a scene object only if it is a Unity element, and
            // it is never put into Elements.
            if (mapElement.Fighter == 0)
            {
                if (mapElement.IsUnityElement)
                {
                    // Unity asset in result
                    result.Add(new AssetData(mapElement.Path, AssetData.EAssetType.SceneObject));    
                }
                continue;
            }
            mapElements.Add(mapElement.ElementId, mapElement);
            // The bots/ prefix is written back onto the element, so OnPlayersDescResponse gets the
            // prefixed path through GetElement. Each bot path is requested once.
            if (mapElement.IsBot == 1)
            {
                // bot
                mapElement.Path = "bots/" + mapElement.Path;
                if (!already.Contains(mapElement.Path))
                {
                    result.Add(new AssetData(mapElement.Path, AssetData.EAssetType.Character));
                    already.Add(mapElement.Path);
                }
            }
            else
            {
                // hero
                string baseElementPath = PlayerCharacter.GetCharacterBase((ERaces)(byte)mapElement.Race, (EGender)(byte)mapElement.Gender);
                if (!already.Contains(baseElementPath))
                {
                    already.Add(baseElementPath);
                    result.Add(new AssetData(baseElementPath, AssetData.EAssetType.BodyPart));

                    foreach (var slotType in ESlots.GetVisualSlots())
                    {
                        var defaultPath = PlayerCharacter.GetDefaultBodyPart((ERaces) (byte) mapElement.Race,
                            (EGender) (byte) mapElement.Gender, slotType);
                        if (defaultPath != null)
                        {
                            result.Add(new AssetData(defaultPath, AssetData.EAssetType.BodyPart));
                        }
                    }
                }
            }
        }

        combatData.Elements = mapElements;
        return result;
    }

    public void AssetDataLoaded(AssetLoadResults results)
    {
        var combatData = GetCombatData();

		// character base prefabs and all particles specific to character are stored in combatData
		var assets = combatData.CharacterAssets;
        GameObject rootObject = null;
	    CameraConstraint cameraConstraint = null;
        SceneRenderSettings sceneSettings = null;
        // Empty results are skipped. Scene objects are instantiated, the first becomes the root,
        // and the first CameraConstraint and SceneRenderSettings found are used. Other assets are
        // stored by name, and duplicates are logged.
        foreach (var assetData in results.Assets)
        {
            if (assetData.Empty) { continue; }
	        if (assetData.AssetType == AssetData.EAssetType.SceneObject)
	        {
	            if (!assetData.EmptyMainAsset)
	            {
	                var loaded = Object.Instantiate((GameObject)assetData.MainAsset);
                    if (rootObject == null)
                    {
                        rootObject = loaded;
                    }
	                if (cameraConstraint == null)
	                {
	                    cameraConstraint = loaded.GetComponent<CameraConstraint>();
	                }
                    if (sceneSettings == null)
                    {
                        sceneSettings = loaded.GetComponent<SceneRenderSettings>();
                    }
                }
            }
            else if(!assets.ContainsKey(assetData.AssetName))
            {
                assets.Add(assetData.AssetName, assetData);
            }
            else
            {
                Debug.LogError("Asset already loaded " + assetData.AssetName);
            }
        }
        // Without a root object the method stops, so the grid, camera and SceneLoaded steps never
        // run.
        if (rootObject == null)
        {
            Debug.LogError("Root asset is null in map " + UserData.MapId);
            return;
        }
        combatData.CharacterAssets = assets;

        var hexGrid = CombatLocationView.Instance.HexGrid;
        Transform hexGridTransform = hexGrid.transform;
        // The grid is parented under the map root before it is initialized.
        hexGridTransform.SetParent(rootObject.transform);
        hexGrid.InitializeGrid();

        CameraControl cameraControl = DependencyContainer.GetContainer().Resolve<CameraControl>();
        cameraControl.SetConstraint(cameraConstraint);

        if (sceneSettings != null)
        {
            RenderSettings.ambientLight = sceneSettings.ambientLight;
        }

        // Runs last, so the click listeners are added only after the grid exists.
        var controller = DependencyContainer.ResolveController<CombatController>();
        controller.SceneLoaded();
    }

    public void OnDestroy()
    {
    }

    private ICombatData GetCombatData()
    {
        return UserData.CombatData;
    }

    public bool AfterLocationLoaded()
    {
        return false;
    }
}
