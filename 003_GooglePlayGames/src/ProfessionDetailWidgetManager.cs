/*
 * Widget manager for profession detail rows, adding nothing to its base.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class ProfessionDetailWidgetManager : WidgetManager<ProfessionDetailWidgetItem, ProfessionDetailViewDTOItem>
{

}
