/*
 * Builds, once, a table of starting equipment for preview characters keyed by gender and class.
 * The static constructor fills one CreateCharacterSlotHolder per class with armor added without a
 * gender and weapons added per gender. AddWearKey then stores a male and a female slot list under
 * separate WearKey entries. GetWear is the only read path, and it depends on WearKey comparing by
 * value so that a newly created key finds its entry.
 */
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;

namespace Scripts.Character
{
	public static class CreateCharacterWearSelector
	{
		/// <summary>
		/// Holds twelve entries after the static constructor: six classes times two genders.
		/// Dictionary.Add throws on a duplicate key, so registering a class twice makes the type
		/// initializer fail.
		/// </summary>
		private static readonly IDictionary<WearKey, IList<InventorySlotMessage>> Slots = new Dictionary<WearKey, IList<InventorySlotMessage>>();

		static CreateCharacterWearSelector()
		{
			// Add takes no gender while AddWeapon takes one; for example, the male ranger gets one
			// right-hand bow, while the female ranger gets the same item in both hands.
			CreateCharacterSlotHolder createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0011")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0011")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0011")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0011")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0011")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0011")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "bow_0002", EThingSubType.BOW)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "knuckle_0002", EThingSubType.DAGGER)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.LEFTHANDSLOT, "knuckle_0002", EThingSubType.DAGGER);
			// Registration takes each gender's slot list from the holder right away, so the
			// variable can be reused for the next class.
			AddWearKey(ERPGClass.RANGER, createCharacterSlotHolder);
			createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0012")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0012")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0012")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0012")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0012")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0012")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "axe_0003", EThingSubType.AXE_ONE_HAND)
				.AddWeapon(EGender.MALE, ESlots.SlotType.LEFTHANDSLOT, "axe_0003", EThingSubType.AXE_ONE_HAND)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "spear_0002", EThingSubType.SPEAR_TWO_HAND_SPLIT);
			AddWearKey(ERPGClass.BARBARIAN, createCharacterSlotHolder);
			createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0013")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0013")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0013")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0013")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0013")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0013")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "sword_0005", EThingSubType.SWORD_ONE_HAND_CUT)
				.AddWeapon(EGender.MALE, ESlots.SlotType.LEFTHANDSLOT, "shield_0002", EThingSubType.SHIELD)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "dagger_0002", EThingSubType.THROW_DAGGER)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.LEFTHANDSLOT, "shield_0002", EThingSubType.SHIELD);
			AddWearKey(ERPGClass.SHIELD_MASTER, createCharacterSlotHolder);
			createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0009")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0009")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0009")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0009")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0009")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0009")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "sword_0004", EThingSubType.SWORD_TWO_HAND)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "sword_0003", EThingSubType.SWORD_ONE_HAND_CUT)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.LEFTHANDSLOT, "sword_0003", EThingSubType.SWORD_ONE_HAND_CUT);
			AddWearKey(ERPGClass.JUGGERNAUT, createCharacterSlotHolder);
			createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0008")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0008")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0008")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0008")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0008")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0008")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "hammer_0004", EThingSubType.HAMMER_ONE_HAND)
				.AddWeapon(EGender.MALE, ESlots.SlotType.LEFTHANDSLOT, "hammer_0004", EThingSubType.HAMMER_ONE_HAND)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "hammer_0003", EThingSubType.HAMMER_TWO_HAND);
			AddWearKey(ERPGClass.PRIEST, createCharacterSlotHolder);
			createCharacterSlotHolder = new CreateCharacterSlotHolder()
				.Add(ESlots.SlotType.HELMETSLOT, "helm_0010")
				.Add(ESlots.SlotType.ARMORSLOT, "armor_0010")
				.Add(ESlots.SlotType.GLOVESLOT, "glovse_0010")
				.Add(ESlots.SlotType.OVERSLEEVESLOT, "oversleeve_0010")
				.Add(ESlots.SlotType.KNEECAPSSLOT, "kneecaps_0010")
				.Add(ESlots.SlotType.BOOTSLOT, "boots_0010")
				.AddWeapon(EGender.MALE, ESlots.SlotType.RIGHTHANDSLOT, "staff_0002", EThingSubType.STAFF)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.RIGHTHANDSLOT, "wand_0002", EThingSubType.WAND)
				.AddWeapon(EGender.FEMALE, ESlots.SlotType.LEFTHANDSLOT, "wand_0002", EThingSubType.WAND);
			AddWearKey(ERPGClass.MAGE, createCharacterSlotHolder);
		}

		/// <summary>
		/// Both genders are registered from the same holder, each through its own GetSlots call.
		/// </summary>
		private static void AddWearKey(ERPGClass rpgClass, CreateCharacterSlotHolder holder)
		{
			Slots.Add(new WearKey(EGender.MALE, rpgClass), holder.GetSlots(EGender.MALE));
			Slots.Add(new WearKey(EGender.FEMALE, rpgClass), holder.GetSlots(EGender.FEMALE));
		}

		/// <summary>
		/// Returns null instead of throwing for an unregistered pair, such as a class outside these
		/// six.
		/// </summary>
		public static IList<InventorySlotMessage> GetWear(WearKey key)
		{
			IList<InventorySlotMessage> result;
			return Slots.TryGetValue(key, out result)
					? result
					: null;
		}
	}
}
