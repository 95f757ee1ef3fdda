/*
 * Concrete Grid of NPC face wrappers that adds no behavior of its own.
 */
using UnityEngine;

public class NpcFacesGrid : Grid<NpcFaceMessageWrapper>
{
    public NpcFacesGrid()
    {}
}
