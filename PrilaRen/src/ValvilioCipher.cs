/*
 * Turns any .NET symmetric algorithm into a passphrase-based text cipher. Each call derives the
 * key and IV from the passphrase, using the nonce as the PBKDF2 salt, so encryption and decryption
 * agree only when both passphrase and nonce match. The non-generic base lets callers hold the
 * cipher without naming the algorithm.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PrilaRen
{
	public abstract class ValvilioCipher : IEncryptor, IDecryptor
	{
		public abstract byte[] EncipherText(string plaintext, byte[] nonce);

		public abstract string DecipherText(byte[] ciphertext, byte[] nonce);
	}

	public class ValvilioCipher<T> : ValvilioCipher where T : SymmetricAlgorithm, new()
	{
		private readonly string passphrase;

		public ValvilioCipher(string passphrase)
		{
			this.passphrase = passphrase;
		}

		public override byte[] EncipherText(string plaintext, byte[] nonce)
		{
			using (SymmetricAlgorithm transform = new T())
			{
				// Rfc2898DeriveBytes rejects salts shorter than 8 bytes, so the nonce must be at
				// least that long.
				DeriveBytes d = new Rfc2898DeriveBytes(passphrase, nonce);
				// The key is drawn before the IV from the same byte stream, and DecipherText must
				// keep this order to get the same bytes. For example, a 256-bit key takes the
				// first 32 bytes and a 128-bit block takes the next 16.
				transform.Key = d.GetBytes(transform.KeySize / 8);
				transform.IV = d.GetBytes(transform.BlockSize / 8);

				using (ICryptoTransform encryptor = transform.CreateEncryptor())
				using (var m = new MemoryStream())
				using (var w = new CryptoStream(m, encryptor, CryptoStreamMode.Write))
				{
					// Disposing the writer closes the CryptoStream, which writes the final padded
					// block, so ToArray must come afterwards. A closed MemoryStream still allows
					// ToArray.
					using (var o = new StreamWriter(w))
					{
						o.Write(plaintext);
					}
					return m.ToArray();
				}
			}
		}

		public override string DecipherText(byte[] ciphertext, byte[] nonce)
		{
			using (SymmetricAlgorithm transform = new T())
			{
				DeriveBytes d = new Rfc2898DeriveBytes(passphrase, nonce);
				transform.Key = d.GetBytes(transform.KeySize / 8);
				transform.IV = d.GetBytes(transform.BlockSize / 8);

				using (ICryptoTransform decryptor = transform.CreateDecryptor())
				using (var m = new MemoryStream(ciphertext))
				using (var r = new CryptoStream(m, decryptor, CryptoStreamMode.Read))
				using (var i = new StreamReader(r))
				{
					// The StreamReader decodes the UTF-8 text that the StreamWriter wrote by
					// default.
					return i.ReadToEnd();
				}
			}
		}
	}
}
