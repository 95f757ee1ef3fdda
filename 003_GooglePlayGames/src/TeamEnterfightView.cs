/// <summary>
/// Team fight list view that uses the base enter-fight behavior unchanged.
/// </summary>
public class TeamEnterfightView : BaseEnterfightView
{
}
