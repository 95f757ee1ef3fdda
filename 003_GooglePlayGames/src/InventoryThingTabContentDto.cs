/*
 * Holds the display data for one thing shown in an inventory-style tab, built from any of six
 * server message shapes (inventory item, worn item, tab change, shop item, prescription component,
 * prescription result). Only Quantity and CanUse can change after construction. Equals and
 * GetHashCode go only by inventory id. CompareTo gives the sort order used when such items are
 * sorted together.
 */
using System;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thingtabs;
using Transport.Messages.Responses.User.Inventory;

public class InventoryThingTabContentDto : AbstractTabContentItem, IComparable<InventoryThingTabContentDto> {
	/// <summary>
	/// Identity of the entry: Equals and GetHashCode use only this. The shop, component and
	/// prescription constructors leave it at 0, so all such items are equal to one another under
	/// Equals.
	/// </summary>
	private readonly int _inventoryId;
	private readonly int? _level;
	private readonly int _thingId;
	private readonly EThingSubType _subType;
	private readonly EThingRarity _rarity;
	private readonly string _image;

	private int _quantity;
	/// <summary>
	/// Zero puts the item in the first sort group in CompareTo; any non-zero value counts as
	/// usable.
	/// </summary>
	private int _canUse;

	public InventoryThingTabContentDto(ThingItemMessage thingItem, InventoryItemMessage inventoryItem) {
		_inventoryId = inventoryItem.InventoryId;
		_thingId = thingItem.ThingId;
		_subType = (EThingSubType) thingItem.SubType;
		_rarity = (EThingRarity) thingItem.Rarity;
		_image = thingItem.Image;
		_quantity = inventoryItem.Quantity;
		// A missing server value becomes 0, which CompareTo treats the same as "cannot use".
		_canUse = inventoryItem.CanUse ?? 0;
		_level = thingItem.Level;
	}
	
	/// <summary>
	/// A worn item is always a single piece and gets CanUse 0.
	/// </summary>
	public InventoryThingTabContentDto(InventoryWearResponseMessageItem inventoryWearItem) {
		_inventoryId = inventoryWearItem.InventoryId;
		_thingId = inventoryWearItem.ThingId;
		_subType = (EThingSubType) inventoryWearItem.Subtype;
		_rarity = (EThingRarity) inventoryWearItem.Rarity;
		_image = inventoryWearItem.Image;
		_quantity = 1;
		_level = inventoryWearItem.Level;
		_canUse = 0;
	}
	
	public InventoryThingTabContentDto(ChangesInTabMessage changesInTabMessage) {
		_inventoryId = changesInTabMessage.Id;
		_thingId = changesInTabMessage.ThingId;
		_image = changesInTabMessage.Image;
		_quantity = changesInTabMessage.Quantity;
		_rarity = (EThingRarity) changesInTabMessage.Rarity;
		_subType = (EThingSubType) changesInTabMessage.SubType;
		_canUse = changesInTabMessage.CanUseMask;
		_level = changesInTabMessage.Level;
	}

	/// <summary>
	/// A shop item has no inventory entry, so the inventory id stays 0.
	/// </summary>
	public InventoryThingTabContentDto(ShopItemMessage shopItem) {
		_thingId = shopItem.ThingInfo.ThingId;
		_image = shopItem.ThingInfo.Image;
		_quantity = 1;
		_rarity = (EThingRarity) shopItem.ThingInfo.Rarity;
		_subType = (EThingSubType) shopItem.ThingInfo.SubType;
		_canUse = shopItem.CanUse;
		_level = shopItem.ThingInfo.Level;
	}
	
	/// <summary>
	/// Rarity is not set here and keeps the enum's default value; the inventory id also stays 0.
	/// </summary>
	public InventoryThingTabContentDto(GeneralPrescriptionInfoComponentMessage componentInfo) {
		_thingId = componentInfo.ThingId;
		_image = componentInfo.Image;
		_quantity = componentInfo.Count;
		_canUse = 0;
		_subType = (EThingSubType) componentInfo.Thingsubtype;
		_level = componentInfo.Level;
	}

	/// <summary>
	/// Describes the thing a prescription produces; CanUse comes from the caller's argument, not
	/// from the message.
	/// </summary>
	public InventoryThingTabContentDto(GeneralPrescriptionInfoMessage prescriptionInfo, int resultThingCanUse) {
		_thingId = prescriptionInfo.ResultThingId;
		_image = prescriptionInfo.ResultThingImage;
		_quantity = prescriptionInfo.ResultThingCount;
		_canUse = resultThingCanUse;
		_subType = (EThingSubType) prescriptionInfo.ResultThingSubtype;
		_level = prescriptionInfo.ResultThingLevel;
	}

	public int InventoryId {
		get { return _inventoryId; }
	}

	public int ThingId {
		get { return _thingId; }
	}

	public EThingSubType SubType {
		get { return _subType; }
	}

	public EThingRarity Rarity {
		get { return _rarity; }
	}

	public string Image {
		get { return _image; }
	}

	public override int Quantity {
		get { return _quantity; }
		set { _quantity = value; }
	}

	public override int CanUse {
		get { return _canUse; }
		set { _canUse = value; }
	}

	public int? Level {
		get { return _level; }
	}

	/// <summary>
	/// Each step compares the two items on one flag and only falls through to the next step on a
	/// tie. In ascending order, items with CanUse 0 come before the rest. Within each group,
	/// non-weapons come before weapons, then non-RELIQUIAE before RELIQUIAE, then unwearable before
	/// wearable. A remaining tie is broken by subtype in descending numeric order.
	/// </summary>
	public int CompareTo(InventoryThingTabContentDto other) {
		InventoryThingTabContentDto x = other;
		InventoryThingTabContentDto y = this;
		// For example, this.CanUse 0 and other.CanUse 3 gives 0 - 1 = -1, so this sorts first.
		int notCanDressCompare = (x.CanUse == 0 ? 1 : 0) - (y.CanUse == 0 ? 1 : 0);
		if (notCanDressCompare == 0) {
			int canShowWeaponPropertyCompare = (ThingsHelper.IsWeapon(y.SubType) ? 1 : 0) - (ThingsHelper.IsWeapon(x.SubType) ? 1 : 0);
			if (canShowWeaponPropertyCompare == 0) {
				int isNotCupMaskEnoughCompare = (y.SubType == EThingSubType.RELIQUIAE ? 1 : 0) - (x.SubType == EThingSubType.RELIQUIAE ? 1 : 0);
				if (isNotCupMaskEnoughCompare == 0) {
					int isNotCanWearCompare = (ThingsHelper.CanThingBeWorn(y.SubType) ? 1 : 0) - (ThingsHelper.CanThingBeWorn(x.SubType) ? 1 : 0);
					if (isNotCanWearCompare == 0) {
						// The operands are reversed (other minus this), so the order is
						// descending. For example, this subtype 5 and other subtype 3 gives 3 - 5
						// = -2, so the higher subtype comes first.
						isNotCanWearCompare = x.SubType - y.SubType;
					}
					return isNotCanWearCompare;
				}
				return isNotCupMaskEnoughCompare;
			}
			return canShowWeaponPropertyCompare;
		}
		return notCanDressCompare;
	}

	public override bool Equals(object obj) {
		if (ReferenceEquals(null, obj)) return false;
		if (ReferenceEquals(this, obj)) return true;
		// Requires the exact same runtime type, so a subclass instance is never equal to a base
		// instance with the same id.
		return obj.GetType() == GetType() && Equals((InventoryThingTabContentDto) obj);
	}

	protected bool Equals(InventoryThingTabContentDto other) {
		return _inventoryId == other._inventoryId;
	}

	/// <summary>
	/// Matches Equals: equal inventory ids give equal hashes.
	/// </summary>
	public override int GetHashCode() {
		return _inventoryId;
	}
}
