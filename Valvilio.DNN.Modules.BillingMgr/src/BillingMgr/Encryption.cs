using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valvilio.DNN.Modules
{
    /// <summary>
    /// Symmetric encryption of stored account numbers, shared by Billing Manager and Registration.
    /// The AES key is the SHA-256 hash of the key text the caller passes, so a value decrypts only
    /// with the same key text. Each encryption takes a fresh IV, kept in front of the cipher text;
    /// the result is Base64.
    /// </summary>
    public class Encryption
    {
        public string EncryptData(string key, string data)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var bytes = Encoding.UTF8.GetBytes(data);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public string DecryptData(string key, string data)
        {
            var bytes = Convert.FromBase64String(data);
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(key);
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var plain = decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static byte[] KeyBytes(string key)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
        }
    }
}
