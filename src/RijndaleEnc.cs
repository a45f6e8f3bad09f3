using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the cached game configuration. AES (Rijndael with a 128-bit block) in CBC mode with a
/// 256-bit key taken from the SHA-256 of the key string; the random IV is written before the
/// cipher text.
/// </summary>
public class RijndaleEnc
{
	public byte[] Encrypt(string fileData, string key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = KeyBytes(key);
			aes.GenerateIV();
			using (MemoryStream output = new MemoryStream())
			{
				output.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] plain = Encoding.UTF8.GetBytes(fileData);
					crypto.Write(plain, 0, plain.Length);
				}
				return output.ToArray();
			}
		}
	}

	public string Decrypt(byte[] dataBytes, string key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = KeyBytes(key);
			byte[] iv = new byte[aes.BlockSize / 8];
			Array.Copy(dataBytes, iv, iv.Length);
			aes.IV = iv;
			using (MemoryStream input = new MemoryStream(dataBytes, iv.Length, dataBytes.Length - iv.Length))
			using (CryptoStream crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
			using (StreamReader reader = new StreamReader(crypto, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}

	static byte[] KeyBytes(string key)
	{
		using (SHA256 sha = SHA256.Create())
		{
			return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
		}
	}
}
