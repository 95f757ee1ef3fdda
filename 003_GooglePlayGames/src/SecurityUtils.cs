/*
 * Computes MD5 digests of bytes or of a string's UTF-8 encoding. The result is either the raw 16
 * bytes or uppercase hex with two digits per byte. Each call creates and disposes its own MD5
 * instance.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class SecurityUtils
{
	public static string CalculateMd5(byte[] content)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(content);
            return GetDigestString(hash);
        }
    }

	public static string CalculateMd5(string content)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] inputBytes = Encoding.UTF8.GetBytes(content);
            byte[] hash = md5.ComputeHash(inputBytes);
			return GetDigestString(hash);
        }
    }

	/**
	 * Возвращает не строку, а массив байтов - хэш.
	 */
	public static byte[] CalculateMd5Bytes(byte[] content)
    {
        using (MD5 md5 = MD5.Create())
        {
            return md5.ComputeHash(content);
        }
    }

	public static string GetDigestString(byte[] digest)
	{
		StringBuilder hashedPasswordForSalt = new StringBuilder(digest.Length);
		
		foreach (var b in digest)
		{
			// Adding 256 forces three hex digits, so byte 10 gives "10A", and Substring(1) leaves
			// the two-digit "0A".
			string hex = ((256 + (b & 0xFF)).ToString("X")).Substring(1);
			hashedPasswordForSalt.Append((hex.Length < 2 ? "0" : String.Empty) + hex);
		}
		return hashedPasswordForSalt.ToString();
	}
}
