/*
 * Base type for global-map nodes: it holds id, location, root flag, a list of edges and a progress
 * state, and paints that state onto a "selection" sprite child of its scene object. Subclasses fix
 * VertexType, which ApplyState reads together with IsRoot to pick an icon, while the state alone
 * picks the tint. ApplyState does nothing until VertexGameObject is set, because the setter is
 * what finds the sprite renderer.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GlobalMapVertex
{
    private readonly IList<Edge> _edges = new List<Edge>();
    private EGlobalMapVertexState _state;

    private SpriteRenderer _selection;

    private GameObject _vertexGameObject;

    protected GlobalMapVertex()
    {
    }

    public int Id { get; set; }

    public int LocationId { get; set; }

    public bool IsRoot { get; set; }

    public GameObject VertexGameObject
    {
        get { return _vertexGameObject; }
        set
        {
            _vertexGameObject = value;
            // The child named "selection" is looked up on each assignment, and its renderer is
            // moved onto the "bilding" sorting layer.
            _selection = _vertexGameObject.transform.Find("selection").gameObject.GetComponent<SpriteRenderer>();
            _selection.sortingLayerName = "bilding";
        }
    }

    public abstract EGlobalMapVertexType VertexType { get; }

    public IList<Edge> Edges
    {
        get { return _edges; }
    }

    public EGlobalMapVertexState State
    {
        get { return _state; }
        set { _state = value; }
    }

    public void ApplyState()
    {
        if (VertexGameObject != null)
        {
            // These defaults cover any state not matched below, which shows red with the lock
            // icon.
            Color color = Color.red;
            EGlobalMapVertexIcon icon = EGlobalMapVertexIcon.Lock;
            switch (_state)
            {
                case EGlobalMapVertexState.Closed:
                    color = Color.red;
                    icon = EGlobalMapVertexIcon.Lock;
                    break;
                case EGlobalMapVertexState.Available:
                    if (IsRoot)
                    {
                        icon = EGlobalMapVertexIcon.Root;
                    }
                    else
                    {
                        // A non-root Available vertex gets the combat icon only if it is a combat
                        // vertex; any other type gets Hide.
                        icon = VertexType == EGlobalMapVertexType.Combat ? EGlobalMapVertexIcon.Combat : EGlobalMapVertexIcon.Hide;
                    }
                    color = Color.yellow;
                    break;
                case EGlobalMapVertexState.Completed:
                    switch (VertexType)
                    {
                        case EGlobalMapVertexType.Combat:
                            icon = EGlobalMapVertexIcon.Combat;
                            break;
                        case EGlobalMapVertexType.Road:
                            icon = EGlobalMapVertexIcon.Road;
                            break;
                        default:
                            // Completed vertices that are neither combat nor road show
                            // FightCompleted when root and Hide otherwise.
                            icon = IsRoot ? EGlobalMapVertexIcon.FightCompleted : EGlobalMapVertexIcon.Hide;
                            break;
                    }
                    color = Color.green;
                    break;
            }
            Sprite sprite = AtlasUtils.GetVertexIcon(icon);
            _selection.sprite = sprite;
            _selection.color = color;
        }
    }
}
