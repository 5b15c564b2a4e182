/*
 * Encrypts or decrypts small byte arrays with RSA, rebuilding the key from the XML string on every
 * call. Decrypting needs that XML to hold the private key, and both sides must use the same
 * padding flag.
 */
using System.Security.Cryptography;

namespace BravoTec
{
	public class RsaEncryptor
	{
		private readonly string parameters;
		private readonly bool doOaepPadding;

		public RsaEncryptor(string parameters, bool doOaepPadding)
		{
			this.parameters = parameters;
			this.doOaepPadding = doOaepPadding;
		}

		public byte[] Encrypt(byte[] plainBytes)
		{
			byte[] encryptedBytes;

			using (var rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(this.parameters);
				encryptedBytes = rsa.Encrypt(plainBytes, this.doOaepPadding);
			}

			return encryptedBytes;
		}

		public byte[] Decrypt(byte[] cipherBytes)
		{
			byte[] plainBytes;

			using (var rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(this.parameters);
				plainBytes = rsa.Decrypt(cipherBytes, this.doOaepPadding);
			}

			return plainBytes;
		}
	}
}
