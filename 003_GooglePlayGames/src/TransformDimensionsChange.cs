/// <summary>
/// Reports a transform's new width and height.
/// </summary>
public delegate void TransformDimensionsChange(float width, float height);
