/*
 * Binds the generic widget manager to QuestCounter widgets fed by monster counter messages.
 */
using Transport.Messages.Responses.Quest.Faces;

public class QuestCounterWidgetManager : WidgetManager<QuestCounter, MonsterCounterMessage>
{
}
