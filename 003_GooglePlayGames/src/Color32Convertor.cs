/*
 * Formats a Color32 as "#RRGGBB" in uppercase hex and drops alpha; each channel is padded to two
 * digits, so (10, 255, 0) gives "#0AFF00".
 */
using UnityEngine;

public static class Color32Convertor
{
    private static string IntToHex(int value)
    {
        string hex = value.ToString("X");
        if (hex.Length == 1)
        {
            hex = "0" + hex;
        }
        return hex;
    }

    public static string Convert(Color32 color)
    {
        return "#" + IntToHex(color.r) + IntToHex(color.g) + IntToHex(color.b);
    }
}
