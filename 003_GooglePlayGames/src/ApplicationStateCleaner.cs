/*
 * Resets cached client state. It resolves the user data, chat, wear engine, tutorial, daily window
 * and thing-info services from the dependency container and calls Clear on each, and also on the
 * asset and remote image loaders. It then removes a stored "gkey" unless the key starts with "u_",
 * and finally turns network message dispatching back on.
 */
using UnityEngine;

public static class ApplicationStateCleaner
{
    public static void ClearApplicationState()
    {
        var container = DependencyContainer.GetContainer();

        IUserData userData = container.Resolve<IUserData>();
        IChat chat = container.Resolve<IChat>();
        CharacterWearEngine characterWearEngine = container.Resolve<CharacterWearEngine>();
        
        TutorialManager tutorialManager = container.Resolve<TutorialManager>();
        UseClassSkillsTutorial useClassSkillsTutorial = container.Resolve<UseClassSkillsTutorial>();

        DailyBonusWindowController dailyBonusWindowController = container.Resolve<DailyBonusWindowController>();
        DailyTasksWindowController dailyTasksWindowController = container.Resolve<DailyTasksWindowController>();
        GeneralThingInfoDescriptionManager generalThingInfoDescriptionManager = container.Resolve<GeneralThingInfoDescriptionManager>();

        userData.Clear();
        characterWearEngine.Clear();
        AssetLoader.Instance.Clear();
        RemoteImageLoader.Instance.Clear();
        tutorialManager.Clear();
        useClassSkillsTutorial.Clear();
        chat.Clear();
        dailyBonusWindowController.Clear();
        dailyTasksWindowController.Clear();
        generalThingInfoDescriptionManager.Clear();

        string gKey = PlayerPrefs.GetString("gkey");
        // A missing or empty key is left alone, a key starting with "u_" is kept, and any other
        // value is overwritten with null.
        if (!string.IsNullOrEmpty(gKey) && !gKey.StartsWith("u_"))
        {
            PlayerPrefs.SetString("gkey", null);
        }
        NetworkConnection.Instance.DispatchingEnabled = true;
    }

}
