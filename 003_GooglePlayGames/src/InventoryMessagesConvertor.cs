/*
 * Copies a wear response item into a new InventorySlotMessage: the slot id and skin go to the
 * constructor, and the inventory id and subtype are set afterwards.
 */
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.User.Inventory;

/**
 * Методы для преобразования одних типов сообщений в другие.
 */
public static class InventoryMessagesConvertor
{
	public static InventorySlotMessage InventoryWearResponseMessageItemToInventorySlotMessage(InventoryWearResponseMessageItem item)
	{
		InventorySlotMessage inventorySlotMessage = new InventorySlotMessage(item.SlotId, item.Skin);
		inventorySlotMessage.InventoryId = item.InventoryId;
		inventorySlotMessage.Subtype = item.Subtype;
		return inventorySlotMessage;
	}
}
