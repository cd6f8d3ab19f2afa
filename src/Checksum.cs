using System.Security.Cryptography;
using System.Text;

public class Checksum
{
	/// <summary>
	/// MD5 of the text followed by the salt, in lower-case hex.
	/// </summary>
	public static string GetHash(string text, string salt)
	{
		return System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text + salt))).ToLowerInvariant();
	}
}
