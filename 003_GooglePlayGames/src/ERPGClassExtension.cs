/*
 * Converts between the six class flags and an int bitmask, with RANGER as bit 0 and MAGE as bit 5.
 */
using System.Collections.Generic;

public static class ERPGClassExtension
{
    public const int RANGER_MASK = 1;
    public const int BARBARIAN_MASK = 2;
    public const int SHIELD_MASTER_MASK = 4;
    public const int JUGGERNAUT_MASK = 8;
    public const int PRIEST_MASK = 16;
    public const int MAGE_MASK = 32;

    /// <summary>
    /// A null or zero mask gives an empty list. Otherwise classes come out in bit order, and bits
    /// above the sixth are ignored. For example, mask 5 yields RANGER and SHIELD_MASTER.
    /// </summary>
    public static IList<ERPGClass> DecodeClassMask(int? classMask)
    {
        IList<ERPGClass> result = new List<ERPGClass>();

        if (classMask != null)
        {
            if ((classMask == 0) && (classMask != null))
            {
                return result;
            }

            var mask = (int) classMask;
            
            if ((mask & RANGER_MASK) > 0)
            {
                result.Add(ERPGClass.RANGER);
            }
            if ((mask & BARBARIAN_MASK) > 0)
            {
                result.Add(ERPGClass.BARBARIAN);
            }
            if ((mask & SHIELD_MASTER_MASK) > 0)
            {
                result.Add(ERPGClass.SHIELD_MASTER);
            }
            if ((mask & JUGGERNAUT_MASK) > 0)
            {
                result.Add(ERPGClass.JUGGERNAUT);
            }
            if ((mask & PRIEST_MASK) > 0)
            {
                result.Add(ERPGClass.PRIEST);
            }
            if ((mask & MAGE_MASK) > 0)
            {
                result.Add(ERPGClass.MAGE);
            }
        }

        return result;
    }

    /// <summary>
    /// Entry i of the array sets bit i, and only the first six entries are read. A shorter array
    /// leaves the remaining bits clear. For example, {true, false, true} gives 5.
    /// </summary>
    public static int BuildMaskByArray(bool[] array)
    {
        var result = 0;

        var maskSize = array.Length;

        for (var i = 1; i <= 6; i++)
        {
            if (i > maskSize)
            {
                break;
            }

            if (array[i - 1])
            {
                result |= 1 << i - 1;
            }
        }

        return result;
    }
}
