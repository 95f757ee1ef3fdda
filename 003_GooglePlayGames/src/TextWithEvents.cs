/*
 * After the base Text builds its mesh, works out for each link passed to SetTextWithReferences the
 * rectangles it covers, so TextButton can hit-test clicks against them. Each character owns four
 * vertices in cachedTextGenerator.verts from index*4; as used here vertices 0 and 1 give its left
 * and right x and vertex 3 its lower y. A link on one line gets one rectangle, a wrapped link one
 * per line it touches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hit areas for one link; a HashSet, so an identical rectangle added twice is kept once.
/// </summary>
public class LinkRects
{
    public BaseChatLink link { get; set; }
    public HashSet<Rect> rects { get; set; }
}

[System.Serializable]
[AddComponentMenu("UI/TextWithEvents", 12)]
[RequireComponent(
     typeof(RectTransform),
     typeof(CanvasRenderer))]
public class TextWithEvents : Text
{
    /// <summary>
    /// Rebuilt on every mesh population; empty when there are no links.
    /// </summary>
    public List<LinkRects> rects = new List<LinkRects>();
    private IList<BaseChatLink> _links;

    public TextWithEvents()
    {
        
    }

    public void SetTextWithReferences(string value, IList<BaseChatLink> links)
    {
        // Links are stored before the text changes, so the next mesh population already sees them.
        _links = links;
        text = value;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        rects.Clear();
        if (_links == null || _links.Count == 0)
            return;
        
        var text = cachedTextGenerator;
        foreach (var link in _links)
        {
            var linkRects = new HashSet<Rect>();
            LinkRects defInfo = new LinkRects();
            defInfo.rects = linkRects;
            defInfo.link = link;
            rects.Add(defInfo);
            var startIndex = link.StartIndex;
            var endIndex = link.Length + startIndex;

            // If the quad at endIndex = StartIndex + Length lies past the generated vertices, the
            // end vertex is clamped to the first vertex of the last quad: with 40 vertices and a
            // link from 6 of length 4, endIndex 10 needs vertex 43, so vertex 36 is used.
            var endIndexMul = endIndex * 4 + 3 > text.vertexCount - 1 ?
                              text.vertexCount - 4 : 
                              endIndex * 4;
            if (text.lineCount > 1)
            {
                // Multi-line handling applies only when the text has several lines and the link's
                // start sits higher than its end, meaning the link wraps.
                if (text.verts[startIndex * 4 + 2].position.y > text.verts[endIndexMul].position.y)
                {
                    for (int i = 0; i < text.lineCount - 1; i++)
                    {
                        var nextLine = text.lines[i + 1];
                        // Start line: from the start character to the right edge of the character
                        // just before the next line begins.
                        if (startIndex > text.lines[i].startCharIdx && startIndex < nextLine.startCharIdx)
                        {
                            linkRects.Add(
                                new Rect(
                                    text.verts[startIndex * 4].position.x,
                                    text.verts[startIndex * 4 + 3].position.y,
                                    text.verts[(nextLine.startCharIdx - 1) * 4 + 1].position.x - text.verts[startIndex * 4].position.x,
                                    text.lines[i].height));
                        }
                        else
                        {
                            if (endIndex > text.lines[i].startCharIdx)
                            {
                                // Line holding endIndex: from the line's first character to the
                                // character at endIndex, then the loop stops.
                                if (endIndex < nextLine.startCharIdx)
                                {
                                    linkRects.Add(
                                        new Rect(
                                            text.verts[text.lines[i].startCharIdx * 4].position.x,
                                            text.verts[endIndex * 4 + 3].position.y,
                                            text.verts[endIndex * 4 + 1].position.x - text.verts[text.lines[i].startCharIdx * 4].position.x, 
                                            text.lines[i].height));
                                    break;
                                }
                            }
                            // Any other line from the link's start onward is covered across its
                            // full width.
                            if (startIndex < nextLine.startCharIdx)
                            {
                                linkRects.Add(
                                    new Rect(
                                        text.verts[text.lines[i].startCharIdx * 4].position.x,
                                        text.verts[text.lines[i].startCharIdx * 4 + 3].position.y,
                                        text.verts[(nextLine.startCharIdx - 1) * 4 + 1].position.x - text.verts[text.lines[i].startCharIdx * 4].position.x,
                                        text.lines[i].height));
                            }
                        }

                        // The loop stops one short of the last line, so its final pass also gives
                        // the last line a rectangle up to the character at endIndex, or to the
                        // last quad when endIndex lies past the mesh.
                        if (i == text.lineCount - 2)
                        {
                            //last line
                            if (endIndex * 4 + 3 > text.vertexCount - 1)
                            {
                                linkRects.Add(
                                    new Rect(
                                        text.verts[nextLine.startCharIdx * 4].position.x, 
                                        text.verts[text.vertexCount - 5].position.y,
                                        text.verts[text.vertexCount-3].position.x - text.verts[nextLine.startCharIdx * 4].position.x,
                                        text.lines[i+1].height));
                            }
                            else
                            {
                                linkRects.Add(
                                    new Rect(
                                        text.verts[nextLine.startCharIdx * 4].position.x,
                                        text.verts[endIndex * 4 + 3].position.y,
                                        text.verts[endIndex * 4 + 1].position.x - text.verts[nextLine.startCharIdx * 4].position.x, 
                                        text.lines[i+1].height));
                            }
                        }
                    }
                    continue;
                }
            }

            // Single-line link: one rectangle from the start character to the character at
            // endIndex, or to the last quad when that lies past the mesh, as tall as the start
            // character's quad.
            if (endIndex * 4 + 3 > text.vertexCount - 1)
            {
                linkRects.Add(new Rect(
                    text.verts[startIndex * 4].position.x,
                    text.verts[startIndex * 4 + 3].position.y,
                    text.verts[text.vertexCount - 3].position.x - text.verts[startIndex * 4].position.x,
                    text.verts[startIndex * 4].position.y - text.verts[startIndex * 4 + 3].position.y));
            }
            else
            {
                linkRects.Add(new Rect(
                    text.verts[startIndex * 4].position.x,
                    text.verts[startIndex * 4 + 3].position.y,
                    text.verts[endIndex * 4 + 1].position.x - text.verts[startIndex * 4].position.x,
                    text.verts[startIndex * 4].position.y - text.verts[startIndex * 4 + 3].position.y));
            }
        }
    }
}
