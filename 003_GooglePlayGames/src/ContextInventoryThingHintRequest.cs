/*
 * Asks under code 0x0161 for a hint about an inventory entry in a context window. The first field,
 * Things.By.InventoryId as an int, marks the id that follows as an inventory id.
 */
using Transport.Messages.Requests.Common.Hints;

/// <summary>
/// 0x0161
/// </summary>
public class ContextInventoryThingHintRequest : BaseRequest
{
	private readonly ContextHintRequestMessage _message;

	public ContextInventoryThingHintRequest(int inventoryId, EThingContextWindow contextWindow) : base(0x0161)
	{
		_message = new ContextHintRequestMessage((int) Things.By.InventoryId, inventoryId, (int) contextWindow);
	}

	public override object GenerateMessage() { return _message; }
}
