/*
 * A widget manager that builds worn-item widgets from description item messages.
 */
using Transport.Messages.Common.Descriptions.Dialogs;

public class CombatResultWearedThingWidgetManager : WidgetManager<CombatResultWearedThingWidget, DialogDescriptionItemMessage>
{
}
