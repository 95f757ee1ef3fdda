/*
 * Parses a location's XML into the elements, cells, scene objects, global map vertices and edges
 * that the rest of the client reads. The constructor does all the work in one pass over the root's
 * child elements. It collects vertices and edge elements first, because the vertex and edge arrays
 * can only be sized once every vertex id is known. The Get helpers let a malformed value throw, so
 * one bad attribute fails the whole constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// Location map parsed from LocationResponseMessage.LocationXml. The root is
/// &lt;location scene="EUnityScene name" size="N" selectionColor="int"&gt; holding, in any order:
/// &lt;element id path unity passable fighter bot race gender/&gt;, &lt;part element x y/&gt;,
/// &lt;object id type interaction atlas sprite text name/&gt;,
/// &lt;vertex id location type root&gt;&lt;monster race/&gt;&lt;/vertex&gt; and
/// &lt;edge from to time terrain/&gt;. Enum attributes take a member name or number; missing numbers
/// are 0 and missing strings null.
/// </summary>
public class LocationMap
{
    private readonly List<MapElement> _mapElements = new List<MapElement>();
    private readonly List<MapPart> _mapParts = new List<MapPart>();
    private readonly List<SceneObjectInfo> _sceneObjects = new List<SceneObjectInfo>();
    /// <summary>
    /// Readonly, yet the constructor can still assign it. It stays -1 when no element has a nonzero
    /// passable attribute.
    /// </summary>
    private readonly int _passableElementId = -1;

    public LocationMap(string locationXml)
    {
        var document = new XmlDocument();
        document.LoadXml(locationXml);
        var root = document.DocumentElement;
        Scene = GetEnum<EUnityScene>(root, "scene");
        Size = GetInt(root, "size");
        // Checked apart from GetInt, so a missing attribute leaves SelectionColor null instead of
        // 0.
        if (root.HasAttribute("selectionColor"))
        {
            SelectionColor = GetInt(root, "selectionColor");
        }

        var vertices = new List<GlobalMapVertex>();
        var edges = new List<XmlElement>();
        foreach (XmlNode node in root.ChildNodes)
        {
            // Comments, text and other nodes that are not elements are skipped, and element names
            // matching no case are ignored.
            var element = node as XmlElement;
            if (element == null)
            {
                continue;
            }
            switch (element.Name)
            {
                case "element":
                    var mapElement = new MapElement
                    {
                        ElementId = GetInt(element, "id"),
                        Path = GetString(element, "path"),
                        IsUnityElement = GetInt(element, "unity") != 0,
                        Fighter = GetInt(element, "fighter"),
                        IsBot = GetInt(element, "bot"),
                        Race = GetInt(element, "race"),
                        Gender = GetInt(element, "gender")
                    };
                    // The first passable element is the one the combat grid walks on.
                    if (_passableElementId < 0 && GetInt(element, "passable") != 0)
                    {
                        // The passable flag is not kept on MapElement, so this id is its only
                        // record.
                        _passableElementId = mapElement.ElementId;
                    }
                    _mapElements.Add(mapElement);
                    break;
                case "part":
                    _mapParts.Add(new MapPart(GetInt(element, "element"), GetInt(element, "x"), GetInt(element, "y")));
                    break;
                case "object":
                    _sceneObjects.Add(new SceneObjectInfo
                    {
                        Id = GetInt(element, "id"),
                        ObjectType = GetEnum<EObjectType>(element, "type"),
                        InteractionType = GetEnum<EInteractionType>(element, "interaction"),
                        AtlasType = GetEnum<EBottomPanelAtlas>(element, "atlas"),
                        SpriteName = GetString(element, "sprite"),
                        Text = GetString(element, "text"),
                        SceneObjectName = GetString(element, "name")
                    });
                    break;
                case "vertex":
                    vertices.Add(ParseVertex(element));
                    break;
                case "edge":
                    edges.Add(element);
                    break;
            }
        }

        // Vertices are indexed by id, with null gaps; edges form a directed id-by-id matrix.
        var count = 0;
        foreach (var vertex in vertices)
        {
            // Example: vertices with ids 0, 2 and 5 give a count of 6, with slots 1, 3 and 4 left
            // null.
            count = Math.Max(count, vertex.Id + 1);
        }
        Vertices = new GlobalMapVertex[count];
        foreach (var vertex in vertices)
        {
            // A later vertex with a repeated id replaces the earlier one.
            Vertices[vertex.Id] = vertex;
        }
        Edges = new Edge[count, count];
        foreach (var edge in edges)
        {
            // An edge whose from or to is not below count throws IndexOutOfRangeException, and a
            // repeated from-to pair keeps the last edge. With no vertices the count is 0, so any
            // edge throws.
            Edges[GetInt(edge, "from"), GetInt(edge, "to")] = new Edge(GetInt(edge, "time"), GetInt(edge, "terrain"));
        }
    }

    /// <summary>
    /// Scene that shows this map.
    /// </summary>
    public EUnityScene Scene { get; private set; }

    public int Size { get; private set; }

    public int? SelectionColor { get; private set; }

    public IList<MapElement> MapElements { get { return _mapElements; } }

    public IList<MapPart> MapParts { get { return _mapParts; } }

    public IList<SceneObjectInfo> SceneObjects { get { return _sceneObjects; } }

    public GlobalMapVertex[] Vertices { get; private set; }

    public Edge[,] Edges { get; private set; }

    /// <summary>
    /// Id of the element marked passable, or -1 when none is.
    /// </summary>
    public int GetPassableElementId()
    {
        return _passableElementId;
    }

    private static GlobalMapVertex ParseVertex(XmlElement element)
    {
        int id = GetInt(element, "id");
        int locationId = GetInt(element, "location");
        var type = GetEnum<EGlobalMapVertexType>(element, "type");
        GlobalMapVertex vertex;
        if (type == EGlobalMapVertexType.Combat)
        {
            var combatVertex = new CombatVertex(id, locationId);
            foreach (XmlNode node in element.GetElementsByTagName("monster"))
            {
                // GetElementsByTagName searches all descendants, not only direct children, so
                // nested monster elements count too.
                combatVertex.Monsters.Add(new MonsterDescription { Race = GetInt((XmlElement) node, "race") });
            }
            vertex = combatVertex;
        }
        else
        {
            vertex = new SimpleVertex(id, locationId, type);
        }
        vertex.IsRoot = GetInt(element, "root") != 0;
        return vertex;
    }

    private static string GetString(XmlElement element, string name)
    {
        return element.HasAttribute(name) ? element.GetAttribute(name) : null;
    }

    private static int GetInt(XmlElement element, string name)
    {
        // The invariant culture makes numbers parse the same under any device locale, and a
        // non-numeric value throws FormatException.
        return element.HasAttribute(name) ? int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
    }

    private static T GetEnum<T>(XmlElement element, string name)
    {
        // Enum.Parse runs with ignoreCase set, so a member name matches in any letter case, and an
        // unknown name throws ArgumentException. A missing attribute gives default(T), the enum's
        // zero value.
        return element.HasAttribute(name) ? (T) Enum.Parse(typeof (T), element.GetAttribute(name), true) : default(T);
    }
}
