/*
 * Binds the user's NPC face list to a grid on the same GameObject and re-raises grid item clicks
 * as NpcSelectedEvent with the clicked face's data. The click subscription made in Start is
 * removed in OnDestroy.
 */
using System;
using UnityEngine;

public class NpcFaceWidgetManager : MonoBehaviour, INpcFaces
{
    private Grid<NpcFaceMessageWrapper> _npcFacesGrid;
    private ListWrapper<NpcFaceMessageWrapper> _facesList;

    public event Action<NpcFaceMessageWrapper> NpcSelectedEvent;

    public void Start()
    {
        _facesList = DependencyContainer.GetContainer().Resolve<IUserData>().NpcFaces;

        _npcFacesGrid = GetComponent<Grid<NpcFaceMessageWrapper>>();
        _npcFacesGrid.DataProvider = _facesList;
        _npcFacesGrid.OnItemClick += OnFaceClick;
    }

    private void OnFaceClick(IItemRenderer<NpcFaceMessageWrapper> itemRenderer)
    {
        NpcFaceMessageWrapper face = itemRenderer.Data;
        
        if (NpcSelectedEvent != null)
        {
            NpcSelectedEvent(face);
        }
    }

    public void OnDestroy()
    {
        _npcFacesGrid.OnItemClick -= OnFaceClick;
    }
}
