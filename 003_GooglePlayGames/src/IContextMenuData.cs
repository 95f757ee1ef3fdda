/// <summary>
/// What a context menu was opened for; each resolver converts its own data to it.
/// </summary>
public interface IContextMenuData
{
}
