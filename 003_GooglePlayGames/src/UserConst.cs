/// <summary>
/// MAX_USER_LEVEL is a mutable static field, not a const, starting at 25.
/// </summary>
public class UserConst
{
    public static int MAX_USER_LEVEL = 25;
}
