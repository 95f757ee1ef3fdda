/*
 * Declares an empty internal message type with no members.
 */
namespace Assets.Scripts.Tutorial.States
{
    internal class QuestDialogResponseMessage
    {}
}
