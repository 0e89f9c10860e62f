using System;
using System.Security.Cryptography;
using System.Text;

namespace BelraRia.Common
{
	public class EncryptDecrypt
	{
		//protected with the current user's DPAPI key, the given key adding entropy, so that the text and the key alone don't decrypt it
		public static string Encrypt(string text, string key)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser));
		}
		
		public static string Decrypt(string text, string key)
		{
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), Encoding.UTF8.GetBytes(key), DataProtectionScope.CurrentUser));
		}
	}
}
