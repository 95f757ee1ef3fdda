/// <summary>
/// Identifies a user for the context menu by id and login.
/// </summary>
public class UserContextMenuData : IContextMenuData
{
    public UserContextMenuData(int id, string login)
    {
        Id = id;
        Login = login;
    }

    public int Id { get; set; }
    public string Login { get; set; }
}
