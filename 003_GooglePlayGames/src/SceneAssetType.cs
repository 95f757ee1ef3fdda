/// <summary>
/// Scene asset kinds: scene object, far lightmap and near lightmap.
/// </summary>
public enum SceneAssetType {
	SceneObject = 1, LightmapFar = 2, LightmapNear = 3
}
