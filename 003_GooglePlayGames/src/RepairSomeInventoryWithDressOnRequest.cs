/*
 * Collects inventory and slot pairs through AddItem, turning a null value into 0. It sends them in
 * call order as a two-int list under code 441 (0x1B9).
 */
using System.Collections.Generic;
using Transport.Messages.Common.List;

/// <summary>
/// 0x01B9
/// </summary>
public class RepairSomeInventoryWithDressOnRequest : BaseRequest
{
    private readonly List<TwoIntMessage> _inventories = new List<TwoIntMessage>();

    public RepairSomeInventoryWithDressOnRequest() : base(441) { }

    public void AddItem(int? inventoryId, int? slotId)
    {
        _inventories.Add(new TwoIntMessage(inventoryId.GetValueOrDefault(), slotId.GetValueOrDefault()));
    }

    public override object GenerateMessage()
    {
        // A new list message is built on each call, holding the pairs added so far.
        var message = new TwoIntMessageList();
        message.Item.AddRange(_inventories);
        return message;
    }
}
