/// <summary>
/// What a clicked chat link carries to the chat window (for a player link: the player).
/// </summary>
public interface IChatLinkData
{
}
