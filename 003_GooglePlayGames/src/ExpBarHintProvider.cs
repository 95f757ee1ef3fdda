/// <summary>
/// Text hint provider that formats its text with the current user's Experience as {0} and
/// NextLevelExperience as {1}.
/// </summary>
public class ExpBarHintProvider : SimpleTextHintProvider
{
    public ExpBarHintProvider(string text)
        : base(text)
    {
    }

    protected override string PrepareString(string text)
    {
        var userInfo = DependencyContainer.GetContainer().Resolve<IUserData>().UserInfo;

        return string.Format(text, userInfo.Experience, userInfo.NextLevelExperience);
    }
}
