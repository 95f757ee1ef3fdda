/*
 * Loads the global map scene and its monsters and hands the map data to GlobalMapController.
 * GetAssetDataToLoad lists scene objects and one character asset per monster model, passing
 * vertices and edges on. AssetDataLoaded instantiates the scenery, binds each vertex to the scene
 * object named by its id and places a monster at every combat vertex that uses each model.
 * AfterLocationLoaded then runs the map controller's Init, which needs the bound vertex objects.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityDI;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Character asset that also lists the combat vertices using its model, so one bundle load serves
/// several vertices.
/// </summary>
public class UndergroundMonsterAssetData : AssetData
{
    private readonly List<CombatVertex> _vertices = new List<CombatVertex>();

    public UndergroundMonsterAssetData(string assetName, EAssetType assetType) : base(assetName, assetType){}

    public List<CombatVertex> Vertices { get { return _vertices; } }
}

public class GlobalMapLocationLoadController : IDependent, ILocationLoadController, IController
{
    private GlobalMapController _gmc;

    public void OnInjected() {}

    public void OnDestroy() {}

    /// <summary>
    /// Matches the full asset name built from the model; the first such asset wins.
    /// </summary>
    private UndergroundMonsterAssetData FindAssetData(IList<AssetData> l, string model)
    {
        foreach (var ad in l)
        {
            if (ad is UndergroundMonsterAssetData)
            {
                var md = (UndergroundMonsterAssetData) ad;
                if (md.AssetName == "/bots/" + model + ".assetbundle")
                {
                    return md;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the load list. Each combat vertex takes its model from its first monster's race, and
    /// vertices whose model is already listed join that asset. Example: three combat vertices whose
    /// first monsters share a model give one asset holding three vertices. Unknown races are logged
    /// and get no monster. Must run before AssetDataLoaded, which uses the controller stored here.
    /// </summary>
    public IList<AssetData> GetAssetDataToLoad(LocationMap map)
    {
        IList<AssetData> assets = new List<AssetData>();
        foreach (var element in map.MapElements)
        {
            if (element.IsUnityElement)
            {
                assets.Add(new AssetData(element.Path, AssetData.EAssetType.SceneObject));
            }
        }

        _gmc = DependencyContainer.ResolveController<GlobalMapController>();
        _gmc.Vertices = map.Vertices;
        foreach (GlobalMapVertex vertex in _gmc.Vertices)
        {
            if (vertex != null && vertex.VertexType == EGlobalMapVertexType.Combat)
            {
                var cv = (CombatVertex) vertex;
                var monster = cv.Monsters[0];
                var raceId = monster.Race;
                var raceData = RaceDatabase.Instance.GetData(raceId);
                if (raceData != null)
                {
                    var md = FindAssetData(assets, raceData.Model);
                    if (md == null)
                    {
                        md = new UndergroundMonsterAssetData("/bots/" + raceData.Model + ".assetbundle",
                            AssetData.EAssetType.Character);
                        assets.Add(md);
                        md.Vertices.Add(cv);
                    } else
                    {
                        md.Vertices.Add(cv);
                    }
                } else
                {
                    Debug.LogError("Race " + raceId + " not found");
                }
            }

        }
        _gmc.Edges = map.Edges;

        return assets;
    }

    /// <summary>
    /// Works in three passes whose order matters. Scenery comes first so the vertex objects exist.
    /// GameObject.Find then binds each vertex by using its id as the object name. Last, monsters
    /// are placed in each vertex's monster_container child, facing the vertex.
    /// </summary>
    public void AssetDataLoaded(AssetLoadResults results)
    {
        foreach (AssetData ad in results.Assets)
        {
            if (!ad.Empty && !ad.EmptyMainAsset && ad.AssetType == AssetData.EAssetType.SceneObject)
            {
                var asset = (GameObject) Object.Instantiate(ad.MainAsset);
                var constraint = asset.GetComponent<CameraConstraint>();
                if (constraint != null)
                {
                    // Reuses an existing CameraControl; camera moves then update the center
                    // button.
                    CameraControl cameraControl = asset.GetComponent<CameraControl>() ??
                                                  asset.AddComponent<CameraControl>();
                    cameraControl.SetConstraint(constraint);
                    cameraControl.CameraPositionChangedEvent += _gmc.OnCameraPositionChanged;
                }
                foreach (MeshRenderer mr in asset.GetComponentsInChildren<MeshRenderer>())
                {
                    // Materials using the named shader get the view's SpecularMix4 shader instead.
                    if (mr.material.shader.name == "Custom/Specularmix4")
                    {
                        mr.material.shader = GlobalMapLocationView.Instance.SpecularMix4;
                    }
                }
            }
        }
        int size = _gmc.Vertices.Length;
        for (int i = 0; i < size; i++)
        {
            GlobalMapVertex vertex = _gmc.Vertices[i];
            if (vertex != null)
            {
                GameObject vertexGO = GameObject.Find(vertex.Id.ToString());
                if (vertexGO == null)
                {
                    Debug.LogWarning("Waypoint not found for vertex " + vertex.Id);
                } else
                {
                    vertex.VertexGameObject = vertexGO;
                }
            }
        }

        foreach (AssetData ad in results.Assets)
        {
            // Only character assets are UndergroundMonsterAssetData, so the cast below depends on
            // this type check.
            if (ad.Empty || ad.AssetType != AssetData.EAssetType.Character || ad.EmptyMainAsset)
            {
                continue;
            }
            var uad = (UndergroundMonsterAssetData) ad;
            foreach (var cv in uad.Vertices)
            {
                if (cv.VertexGameObject == null)
                {
                    Debug.LogError("Vertex game object not found for vertex " + cv.Id);
                    continue;
                }

                var container = Unity3DHelper.FindInChild(cv.VertexGameObject, "monster_container");
                if (container == null)
                {
                    Debug.LogWarning("Monster container not found in vertex " + cv.Id);
                    continue;
                }

                var cont_tr = container.transform;

                var go = (GameObject)Object.Instantiate(uad.MainAsset);
                var anim = go.GetComponent<Animator>();
                // CullCompletely stops these monsters' animation while they are not visible.
                anim.cullingMode = AnimatorCullingMode.CullCompletely;
                go.transform.position = cont_tr.position;
                go.transform.LookAt(cv.VertexGameObject.transform);
                go.transform.SetParent(cont_tr, true);

                // Models with a Female_Hips_Anim child get a shadow 0.01 above the container.
                if (Unity3DHelper.FindInChild(go, "Female_Hips_Anim") != null)
                {
                    var shadow = Object.Instantiate(VisualPrefabsHolder.Instance.CharacterShadow);
                    var shpos = cont_tr.position;
                    shpos.y += 0.01f;
                    shadow.transform.position = shpos;
                    shadow.transform.SetParent(go.transform, true);
                }
            }
            // Unload(false) runs only after every instance for this model has been made.
            uad.Unload(false);
        }

        // Sprites tagged Sorting are moved to the Sprites sorting layer.
        var goGameObjects = GameObject.FindGameObjectsWithTag("Sorting");
        foreach (var goGameObject in goGameObjects)
        {
            var res = goGameObject.GetComponent<SpriteRenderer>();
            res.sortingLayerName = "Sprites";

        }
    }

    /// <summary>
    /// Init runs here because the vertices are bound by now.
    /// </summary>
    public bool AfterLocationLoaded()
    {
        _gmc.Init();
        return false;
    }
}
