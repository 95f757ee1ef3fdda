
/// <summary>
/// Widget manager for profession list entries, adding nothing to its base.
/// </summary>
public class ProfessionListWidgetManager : WidgetManager<InventoryProfessionsIconWithDescriptionAndProgress, IconWithDescriptionData>
{
}
