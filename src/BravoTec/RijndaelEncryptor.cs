/*
 * Encrypts and decrypts byte arrays with one fixed Rijndael key. Encrypt draws a fresh IV on each
 * call and returns it prepended to the ciphertext. Decrypt splits that prefix back off, so it
 * expects exactly the layout Encrypt produces.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace BravoTec
{
	public class RijndaelEncryptor
	{
		private readonly byte[] key;

		public RijndaelEncryptor(byte[] key)
		{
			this.key = key;
		}

		public byte[] Encrypt(byte[] plainBytes)
		{
			byte[] cipherTextBytes;

			using (var rijndael = new RijndaelManaged())
			{
				rijndael.Key = key;
				// Because each call gets a new random IV, the same plaintext encrypted twice gives
				// different output.
				rijndael.GenerateIV(); // Generate IV 
				var encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);

				using (var memStream = new MemoryStream())
				{
					using (var cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write))
					{
						cryptoStream.Write(plainBytes, 0, plainBytes.Length);
					}

					// The inner using must end before this line: disposing the CryptoStream writes
					// the final padded block into memStream.
					cipherTextBytes = memStream.ToArray();
				}

				// Prepend IV  
				var combinedIvCt = new byte[rijndael.IV.Length + cipherTextBytes.Length];
				Array.Copy(rijndael.IV, combinedIvCt, rijndael.IV.Length);
				Array.Copy(cipherTextBytes, 0, combinedIvCt, rijndael.IV.Length, cipherTextBytes.Length);

				cipherTextBytes = combinedIvCt;
			}

			return cipherTextBytes;
		}

		public byte[] Decrypt(byte[] cipherBytes)
		{
			byte[] plainBytes;

			using (var rijndael = new RijndaelManaged())
			{
				// IV length is the block size in bytes, 128 / 8 = 16 by default, which matches
				// what Encrypt prepended. Input shorter than 16 bytes makes the copy below throw.
				var iv = new byte[rijndael.BlockSize / 8];

				// Get IV 
				Array.Copy(cipherBytes, iv, iv.Length);

				// Remove IV 
				var actualCipherText = new byte[cipherBytes.Length - iv.Length];
				Array.Copy(cipherBytes, iv.Length, actualCipherText, 0, actualCipherText.Length);

				rijndael.Key = key;
				rijndael.IV = iv;
				var decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);

				using (var memStream = new MemoryStream())
				{
					using (var cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Write))
					{
						cryptoStream.Write(actualCipherText, 0, actualCipherText.Length);
					}

					plainBytes = memStream.ToArray();
				}
			}

			return plainBytes;
		}
	}
}
