/*
 * Decrypts an activation code. The Base64 text is decoded, a 256-bit key is derived from the pass
 * phrase with PasswordDeriveBytes and no salt, and the bytes pass through a Rijndael CBC decryptor
 * with a fixed IV before being read back as UTF-8 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelsaVan.Service.License
{
    /// <summary>
    /// activation code crypto
    /// </summary>
    internal static class Cipher
    {
        private static string _saltI => "PcLH";
        private static string _saltII => "n0lv";
        private static string _saltIII => "t9x7";
        private static string _saltIV => "z41F";

        /// <summary>
        /// The four four-character ASCII pieces join into 16 bytes, which matches Rijndael's
        /// default 128-bit block, the IV length CBC requires.
        /// </summary>
        private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes(_saltI + _saltII + _saltIII + _saltIV);
        private const Int32 keysize = 256;

        public static string Decrypt(string cipherText, string passPhrase)
        {
            var cipherTextBytes = Convert.FromBase64String(cipherText);
            using (var password = new PasswordDeriveBytes(passPhrase, null))
            {
                // 256 / 8 = 32 bytes, so the key is 256 bits.
                var keyBytes = password.GetBytes(keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                // Plaintext with padding removed is never longer than the
                                // ciphertext, so this buffer is big enough. Only the bytes counted
                                // by Read are decoded, so the unused tail is dropped.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }
    }
}
