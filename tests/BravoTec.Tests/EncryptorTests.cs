/*
 * Checks that RijndaelEncryptor and RsaEncryptor each decrypt what they encrypt, and that two
 * Rijndael encryptions of the same bytes differ.
 */
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace BravoTec.Tests
{
    public class EncryptorTests
    {
        private static readonly byte[] Plain = Encoding.UTF8.GetBytes("launcher settings");

        [Fact]
        public void Rijndael_RoundTripsWithAFreshIvEachTime()
        {
            var encryptor = new RijndaelEncryptor(new byte[32]);

            byte[] first = encryptor.Encrypt(Plain);
            byte[] second = encryptor.Encrypt(Plain);

            // Equal plaintexts giving different ciphertexts shows that each call uses a new IV.
            Assert.NotEqual(first, second);
            Assert.Equal(Plain, encryptor.Decrypt(first));
            Assert.Equal(Plain, encryptor.Decrypt(second));
        }

        [Fact]
        public void Rsa_RoundTripsWithAKeyPair()
        {
            string keyPair;
            using (var rsa = new RSACryptoServiceProvider(1024))
                keyPair = rsa.ToXmlString(true);
            var encryptor = new RsaEncryptor(keyPair, true);

            Assert.Equal(Plain, encryptor.Decrypt(encryptor.Encrypt(Plain)));
        }
    }
}
