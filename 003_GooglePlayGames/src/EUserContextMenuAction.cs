/// <summary>
/// Context-menu actions on a user: send a message or show user info.
/// </summary>
public enum EUserContextMenuAction
{
	SendMessage = 1, UserInfo = 2
}
