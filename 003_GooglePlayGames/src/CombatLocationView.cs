/*
 * Combat scene view that exposes the hex grid's click events through static methods. Awake takes
 * the HexGridControl from the assigned HexGrid. Each static add or remove looks up the current
 * instance via GetInstance and forwards the handler. When there is no instance or no
 * HexGridControl the call does nothing, so a handler added then is dropped.
 */
using System;
using UnityEngine;

public class CombatLocationView : BaseLocationView
{
    private HexGridControl _gridControl;

    [SerializeField]
    public HexGrid HexGrid;
    
    [SerializeField]
    public Camera CombatCamera;

    [SerializeField]
    public CombatVisualPrefabs CombatVisualPrefabs;
    
    protected override void Awake()
    {
        base.Awake();
       
        // HexGrid must be assigned before Awake. Without a HexGridControl, _gridControl stays null
        // and every listener call becomes a no-op.
        _gridControl = this.HexGrid.GetComponent<HexGridControl>();
    }

    private void InternalAddHexClickListener(Action<OffsetCoord> handler)
    {
        if(_gridControl != null)
        {
            _gridControl.HexClickEvent += handler;
        }
    }

    private void InternalRemoveHexClickListener(Action<OffsetCoord> handler)
    {
        if(_gridControl != null)
        {
            _gridControl.HexClickEvent -= handler;
        }
    }

    private void InternalAddCharacterClickListener(Action<GameObject> handler)
    {
        if(_gridControl != null)
        {
            _gridControl.CharacterClickEvent += handler;
        }
    }

    private void InternalRemoveCharacterClickListener(Action<GameObject> handler)
    {
        if(_gridControl != null)
        {
            _gridControl.CharacterClickEvent -= handler;
        }
    }

    public static void AddHexClickListener(Action<OffsetCoord> handler)
    {
        CombatLocationView inst = GetInstance<CombatLocationView>();

        if(inst != null)
        {
            inst.InternalAddHexClickListener(handler);
        }
    }

    public static void RemoveHexClickListener(Action<OffsetCoord> handler)
    {
        CombatLocationView inst = GetInstance<CombatLocationView>();

        if(inst != null)
        {
            inst.InternalRemoveHexClickListener(handler);
        }
    }

    public static void AddCharacterClickListener(Action<GameObject> handler)
    {
        CombatLocationView inst = GetInstance<CombatLocationView>();

        if(inst != null)
        {
            inst.InternalAddCharacterClickListener(handler);
        }
    }

    public static void RemoveCharacterClickListener(Action<GameObject> handler)
    {
        CombatLocationView inst = GetInstance<CombatLocationView>();

        if(inst != null)
        {
            inst.InternalRemoveCharacterClickListener(handler);
        }
    }

    /// <summary>
    /// Can be null when no combat view exists; EffectMover and the life-change labels read
    /// CombatCamera through it and rely on one being present.
    /// </summary>
    public static CombatLocationView Instance
    {
        get
        {
            return GetInstance<CombatLocationView>();
        }
    }
}
