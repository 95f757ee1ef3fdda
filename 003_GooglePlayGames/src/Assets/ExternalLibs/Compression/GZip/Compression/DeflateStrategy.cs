/*
 * Deflate compression strategies, numbered 0 to 2 as in zlib.
 */
namespace Assets.ExternalLibs.Compression.GZip.Compression
{
	public enum DeflateStrategy
	{
		Default = 0,
		Filtered = 1,
		HuffmanOnly = 2
	}
}
