using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BelraRia.Common
{
	public class EncryptDecrypt
	{
		//AES keyed by the SHA-256 of the key; the random IV is stored in front of the cipher text
		public static string Encrypt(string text, string key)
		{
			using (Aes aes = Create(key)) {
				byte[] plain = Encoding.UTF8.GetBytes(text);
				byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}
		
		public static string Decrypt(string text, string key)
		{
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = Create(key)) {
				aes.IV = data.Take(16).ToArray();
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
			}
		}
		
		private static Aes Create(string key)
		{
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create()) {
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
			}
			return aes;
		}
	}
}
