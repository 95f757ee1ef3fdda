/*
 * Converts shorts and ints to and from big-endian byte order regardless of the machine's
 * endianness.
 */
using System;

public static class ByteArraysUtils
{
    public static short ByteArrayToShort(byte[] value, int index)
    {
        // On little-endian machines the bytes are reversed inside the caller's array, so the array
        // is left changed; e.g. bytes 01 02 at the index read as 258.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(value, index, 2);
        }

        return BitConverter.ToInt16(value, index);
    }
    
    public static int ByteArrayToInt(byte[] value, int index)
    {
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(value, index, 4);
        }

        return BitConverter.ToInt32(value, index);
    }

    public static byte[] ShortToByteArray(short value)
    {
        byte[] rv = BitConverter.GetBytes(value);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(rv);
        }

        return rv;
    }

    public static byte[] IntToByteArray(int value)
    {
        byte[] rv = BitConverter.GetBytes(value);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(rv);
        }

        return rv;
    }
}
