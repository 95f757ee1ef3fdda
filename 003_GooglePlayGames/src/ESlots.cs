/*
 * Describes equipment slots and which thing subtypes each slot accepts. The static constructor
 * fills two lookup tables together through Register: slot to allowed subtypes, and subtype to the
 * slots that take it, so the two directions match. The public lookups return a new empty list for
 * an unregistered key instead of null, and two helpers report whether a slot is visual or
 * additional.
 */
using System.Collections.Generic;
using System.Linq;

public class ESlots
{
    /// <summary>
    /// Values run from 1 to 26 and are stored as bytes, and the static constructor registers each
    /// of the 26 members once.
    /// </summary>
    public enum SlotType : byte
    {
        HELMETSLOT = 1,
        NECKLACESLOT = 2,
        ARMORSLOT = 3,
        GLOVESLOT = 4,
        OVERSLEEVESLOT = 5,
        BELTSLOT = 6,
        RINGSLOT1 = 7,
        RINGSLOT2 = 8,
        RINGSLOT3 = 9,
        RINGSLOT4 = 10,
        LEFTHANDSLOT = 11,
        RIGHTHANDSLOT = 12,
        KNEECAPSSLOT = 13,
        BOOTSLOT = 14,
        RELICSLOT1 = 15,
        RELICSLOT2 = 16,
        RELICSLOT3 = 17,
        RELICSLOT4 = 18,
        ADDITIONALLEFTHANDSLOT = 19,
        ADDITIONALRIGHTHANDSLOT = 20,
        ADDITIONALRELICSLOT1 = 21,
        ADDITIONALRELICSLOT2 = 22,
        ADDITIONALRELICSLOT3 = 23,
        ADDITIONALRELICSLOT4 = 24,
        EARINGSLOT1 = 25,
        EARINGSLOT2 = 26,
    }

    /// <summary>
    /// Eight slots count as visual; among the relic slots only RELICSLOT3 and RELICSLOT4 are
    /// included.
    /// </summary>
    static readonly IList<SlotType> VisualSlots = new List<SlotType>
    {
        SlotType.ARMORSLOT,
        SlotType.OVERSLEEVESLOT,
        SlotType.GLOVESLOT,
        SlotType.HELMETSLOT,
        SlotType.LEFTHANDSLOT,
        SlotType.RIGHTHANDSLOT,
        SlotType.RELICSLOT4,
        SlotType.RELICSLOT3
    };
    
    /// <summary>
    /// Maps a slot to its accepted subtypes. Register uses Add, so registering one slot twice
    /// throws ArgumentException during static construction.
    /// </summary>
    static readonly IDictionary<SlotType, IList<EThingSubType>> ThingSubTypesBySlotType = new Dictionary<SlotType, IList<EThingSubType>>();
    /// <summary>
    /// Maps a subtype to the slots that accept it, in registration order; for example RING maps to
    /// RINGSLOT1 through RINGSLOT4.
    /// </summary>
    static readonly Dictionary<EThingSubType, IList<SlotType>> SlotsBySubtype = new Dictionary<EThingSubType, IList<SlotType>>();

    static ESlots()
    {
        // Both left-hand slots accept exactly these nine subtypes, and the right-hand list below
        // starts as a copy of them.
        var oneHandedWeapons = new[]
        {
            EThingSubType.DAGGER,
            EThingSubType.SWORD_ONE_HAND_CUT,
            EThingSubType.SHIELD,
            EThingSubType.HAMMER_ONE_HAND,
            EThingSubType.AXE_ONE_HAND,
            EThingSubType.SWORD_ONE_HAND_SPLIT,
            EThingSubType.WAND,
            EThingSubType.KNUCKLEDUSTER,
            EThingSubType.THROW_DAGGER
        };

        // Appends the seven two-handed weapons to a copy of the one-handed list, so each
        // right-hand slot accepts sixteen subtypes while each left-hand slot accepts nine.
        var rightHandSlot = new List<EThingSubType>(oneHandedWeapons)
        {
            EThingSubType.SPEAR_TWO_HAND_SPLIT,
            EThingSubType.AXE_TWO_HAND,
            EThingSubType.BOW,
            EThingSubType.STAFF,
            EThingSubType.HAMMER_TWO_HAND,
            EThingSubType.SWORD_TWO_HAND,
            EThingSubType.SPEAR_TWO_HAND_CUT
        }.ToArray();


        Register(SlotType.HELMETSLOT, EThingSubType.HELMET);
        Register(SlotType.ARMORSLOT, EThingSubType.ARMOR);
        Register(SlotType.GLOVESLOT, EThingSubType.GLOVE);
        Register(SlotType.OVERSLEEVESLOT, EThingSubType.OVERSLEEVE);
        // The same array instance is stored for both right-hand slots, and oneHandedWeapons for
        // both left-hand slots. By registration order, DAGGER's reverse list becomes
        // RIGHTHANDSLOT, ADDITIONALRIGHTHANDSLOT, LEFTHANDSLOT, ADDITIONALLEFTHANDSLOT.
        Register(SlotType.RIGHTHANDSLOT, rightHandSlot);
        Register(SlotType.ADDITIONALRIGHTHANDSLOT, rightHandSlot);
        Register(SlotType.LEFTHANDSLOT, oneHandedWeapons);
        Register(SlotType.ADDITIONALLEFTHANDSLOT, oneHandedWeapons);
        Register(SlotType.BOOTSLOT, EThingSubType.BOOT);
        Register(SlotType.KNEECAPSSLOT, EThingSubType.KNEECAPS);
        Register(SlotType.NECKLACESLOT, EThingSubType.NECKLACE);
        Register(SlotType.BELTSLOT, EThingSubType.BELT);
        Register(SlotType.RINGSLOT1, EThingSubType.RING);
        Register(SlotType.RINGSLOT2, EThingSubType.RING);
        Register(SlotType.RINGSLOT3, EThingSubType.RING);
        Register(SlotType.RINGSLOT4, EThingSubType.RING);
        Register(SlotType.RELICSLOT1, EThingSubType.RELIQUIAE);
        Register(SlotType.RELICSLOT2, EThingSubType.RELIQUIAE);
        Register(SlotType.RELICSLOT3, EThingSubType.RELIQUIAE);
        Register(SlotType.RELICSLOT4, EThingSubType.RELIQUIAE);
        Register(SlotType.ADDITIONALRELICSLOT1, EThingSubType.RELIQUIAE);
        Register(SlotType.ADDITIONALRELICSLOT2, EThingSubType.RELIQUIAE);
        Register(SlotType.ADDITIONALRELICSLOT3, EThingSubType.RELIQUIAE);
        Register(SlotType.ADDITIONALRELICSLOT4, EThingSubType.RELIQUIAE);
        Register(SlotType.EARINGSLOT1, EThingSubType.EARING);
        Register(SlotType.EARINGSLOT2, EThingSubType.EARING);
    }

    /// <summary>
    /// Stores the forward entry and then appends the slot to each subtype's reverse list, creating
    /// that list the first time the subtype appears. A subtype passed twice in one call would be
    /// given the slot twice.
    /// </summary>
    static void Register(SlotType slot, params EThingSubType[] subtypes)
    {
        ThingSubTypesBySlotType.Add(slot, subtypes);
        foreach (var subtype in subtypes)
        {
            if (!SlotsBySubtype.ContainsKey(subtype))
            {
                SlotsBySubtype[subtype] = new List<SlotType>();
            }
            SlotsBySubtype[subtype].Add(slot);
        }
    }

    /// <summary>
    /// Known keys return the stored list itself, shared between callers, and unknown keys get a
    /// fresh empty list on each call. GetThingSubtypesBySlot below works the same way.
    /// </summary>
    public static IList<SlotType> GetSlotsByThingSubtype(EThingSubType subType)
    {
        return SlotsBySubtype.ContainsKey(subType) ? SlotsBySubtype[subType] : new List<SlotType>();
    }

    public static IList<EThingSubType> GetThingSubtypesBySlot(SlotType slotType)
    {
        return ThingSubTypesBySlotType.ContainsKey(slotType) ? ThingSubTypesBySlotType[slotType] : new List<EThingSubType>();
    }

    public static IList<SlotType> GetVisualSlots()
    {
        return VisualSlots;
    }

    /// <summary>
    /// This is a linear search over the eight visual slots.
    /// </summary>
    public static bool IsVisualSlot(SlotType slotType)
    {
        return VisualSlots.Contains(slotType);
    }

    /// <summary>
    /// Only the six ADDITIONAL slots return true; every other value, including one outside the
    /// enum, falls through to false.
    /// </summary>
    public static bool IsAdditionalSlot(SlotType slotType)
    {
        switch (slotType)
        {
            case SlotType.ADDITIONALLEFTHANDSLOT:
            case SlotType.ADDITIONALRIGHTHANDSLOT:
            case SlotType.ADDITIONALRELICSLOT1:
            case SlotType.ADDITIONALRELICSLOT2:
            case SlotType.ADDITIONALRELICSLOT3:
            case SlotType.ADDITIONALRELICSLOT4:
                return true;
        }

        return false;
    }
}
