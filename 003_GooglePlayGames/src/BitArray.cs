/// <summary>
/// Bit set over longs: bit i is word i/64, bit i%64, so bit 70 is word 1, bit 6.
/// </summary>
public class BitArray
{
	public long[] Data;

	public bool IsSet(int i)
	{
		var arrayId = i/64;

		var bit = (byte) (i%64);
		var mask = 0x1L << bit;

		var res = Data[arrayId] & mask;

		return (res != 0);
	}

	public void SetBit(int i)
	{
		var arrayId = i / 64;

		var bit = (byte)(i % 64);

		Data[arrayId] = Data[arrayId] | (0x1L << bit);
	}
}
