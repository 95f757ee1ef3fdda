/*
 * Combat node of the global map: VertexType is always Combat, and it carries a list of monster
 * descriptions.
 */
using System.Collections.Generic;

public class CombatVertex : GlobalMapVertex
{
    /// <summary>
    /// Created empty and handed out as is; callers fill it through Monsters.
    /// </summary>
    private readonly IList<MonsterDescription> _monsters = new List<MonsterDescription>();

    public CombatVertex(int id, int locationId)
    {
        this.Id = id;
        this.LocationId = locationId;
    }

    public override EGlobalMapVertexType VertexType
    {
        get
        {
            return EGlobalMapVertexType.Combat;
        }
    }

    public IList<MonsterDescription> Monsters
    {
        get { return _monsters; }
    }
}
