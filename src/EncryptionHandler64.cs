using System;
using System.Text;

/// <summary>
/// Keeps saved progress as base64 text.
/// </summary>
public class EncryptionHandler64
{
	public static string Encrypt (string text)
	{
		return Convert.ToBase64String (Encoding.UTF8.GetBytes (text));
	}

	// Empty or unreadable text gives 0.
	public static long Decrypt (string text)
	{
		long number = 0;
		try {
			long.TryParse (Encoding.UTF8.GetString (Convert.FromBase64String (text)), out number);
		} catch (FormatException) {
		}
		return number;
	}
}
