/// <summary>
/// Clickable object of a static location: a scene button or collider found by SceneObjectName, or
/// a bottom panel button drawn from AtlasType/SpriteName with the Text resource key.
/// </summary>
public class SceneObjectInfo
{
    public int Id { get; set; }

    public EObjectType ObjectType { get; set; }

    public EInteractionType InteractionType { get; set; }

    public EBottomPanelAtlas AtlasType { get; set; }

    public string SpriteName { get; set; }

    public string Text { get; set; }

    public string SceneObjectName { get; set; }
}
