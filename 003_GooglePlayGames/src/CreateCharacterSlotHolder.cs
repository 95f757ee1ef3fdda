/*
 * Collects the inventory slots for a new character as a fluent builder. Slots added with Add are
 * shared by both genders, and weapon slots added with AddWeapon are kept per gender. GetSlots then
 * merges the shared slots with one gender's weapons.
 */
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;
using UnityEngine;

internal class CreateCharacterSlotHolder
{
    /// <summary>
    /// Holds the slots that every gender receives. GetSlots always puts them ahead of the
    /// gender-specific weapons.
    /// </summary>
    private readonly IList<InventorySlotMessage> _commonSlots = new List<InventorySlotMessage>();
    private readonly IList<InventorySlotMessage> _maleWeaponSlots = new List<InventorySlotMessage>();
    private readonly IList<InventorySlotMessage> _femaleWeaponSlots = new List<InventorySlotMessage>();

    public CreateCharacterSlotHolder Add(ESlots.SlotType slotType, string thingName)
    {
        InventorySlotMessage slot = new InventorySlotMessage((byte)slotType, thingName);
        _commonSlots.Add(slot);
        return this;
    }

    public CreateCharacterSlotHolder AddWeapon(EGender gender, ESlots.SlotType slotType, string thingName, EThingSubType thingSubtype)
    {
        InventorySlotMessage slot = new InventorySlotMessage((byte)slotType, thingName) { Subtype = (int)thingSubtype };
        // Any gender other than MALE goes to the female list.
        IList<InventorySlotMessage> weaponSlots = gender == EGender.MALE ? _maleWeaponSlots : _femaleWeaponSlots;
        weaponSlots.Add(slot);
        return this;
    }

    public IList<InventorySlotMessage> GetSlots(EGender gender)
    {
        // Builds a fresh list on each call, so callers can add or remove entries without changing
        // the holder's own lists.
        List<InventorySlotMessage> result = new List<InventorySlotMessage>(_commonSlots);
        result.AddRange(gender == EGender.MALE ? _maleWeaponSlots : _femaleWeaponSlots);
        return result;
    }
}
