/// <summary>
/// Runs the logged-player registrations first, then adds the quest, levelup and global enchantments
/// controllers after them.
/// </summary>
public class BaseNonCombatLocationControllerInitializer : BasePlayerLoggedControllerInitializer
{
    protected override void Init(UnityDI.Container container)
    {
        base.Init(container);

        AddController(container.Resolve<QuestController>());
        AddController(container.Resolve<LevelupController>());
        AddController(container.Resolve<GlobalEnchantmentsController>());
    }
}
