using UnityDI;

/// <summary>
/// Second tutorial: once the first one is over, the next level-up leads the player to the class
/// skill trees (UseClassSkillState1, then UseClassSkillState2).
/// </summary>
public class UseClassSkillsTutorial : BaseTutorial
{
    private const short FIRST_STATE = 1;

    [Dependency]
    public TutorialManager TutorialManager { private get; set; }

    protected override ITutorialState CreateState(short index)
    {
        switch (index)
        {
            case 1: return new UseClassSkillState1();
            case 2: return new UseClassSkillState2();
            default: return null;
        }
    }

    protected override short GetStartStateIndex()
    {
        short saved = SavedStateIndex;
        if (saved >= 0)
        {
            return saved == ETutorialStateType.LAST_STATE ? (short)-1 : saved;
        }
        return TutorialManager.IsFinished ? FIRST_STATE : (short)-1;
    }

    protected override string PrefsKey
    {
        get { return "use_class_skills_tutorial_state_"; }
    }
}
