/*
 * Recolours each vertex of a UI graphic's mesh by its height, after a first pass finds the lowest
 * and highest vertex.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vertical colour gradient over a UI graphic: bottomColor at its lowest vertex, topColor at its
/// highest.
/// </summary>
public class Gradient : BaseMeshEffect
{
    public Color topColor = Color.white;
    public Color bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        int count = vh.currentVertCount;
        if (!IsActive() || count == 0)
        {
            return;
        }

        var vertex = new UIVertex();
        float bottom = float.MaxValue;
        float top = float.MinValue;
        for (int i = 0; i < count; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            bottom = Mathf.Min(bottom, vertex.position.y);
            top = Mathf.Max(top, vertex.position.y);
        }

        float height = top - bottom;
        for (int i = 0; i < count; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // Example: with bottom 0 and top 40, a vertex at y 10 lies a quarter of the way from
            // bottomColor to topColor. A flat mesh with height 0 takes topColor everywhere.
            vertex.color = Color.Lerp(bottomColor, topColor, height > 0 ? (vertex.position.y - bottom) / height : 1f);
            vh.SetUIVertex(vertex, i);
        }
    }
}
