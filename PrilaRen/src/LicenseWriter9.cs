/*
 * Builds a license message by encrypting text, putting the caller's metadata in front of it, and
 * appending a signature over metadata plus ciphertext. LicenseReader9 undoes these steps in
 * reverse order.
 */
using System;

namespace PrilaRen
{
	public class LicenseWriter9
	{
		private readonly IEncryptor cipher;
		private readonly ISigner hash;
		private readonly string key;

		/// <summary>
		/// The key is handed to the signer unchanged. For ValvilioHash it is the name of a key
		/// container.
		/// </summary>
		public LicenseWriter9(IEncryptor cipher, ISigner hash, string key)
		{
			this.cipher = cipher;
			this.hash = hash;
			this.key = key;
		}

		public byte[] WriteLicense(string plaintext, byte[] metadata, byte[] nonce)
		{
			var ciphertext = cipher.EncipherText(plaintext, nonce);
			// The metadata stays unencrypted, but it is covered by the signature together with the
			// ciphertext.
			var body = EncodeLicense(ciphertext, metadata);
			var signature = hash.SignData(body, key);
			// The signature goes last, so a reader that knows its length can split it off the end.
			byte[] message = new byte[body.Length + signature.Length];
			Buffer.BlockCopy(body, 0, message, 0, body.Length);
			Buffer.BlockCopy(signature, 0, message, body.Length, signature.Length);
			return message;
		}

		private byte[] EncodeLicense(byte[] ciphertext, byte[] metadata)
		{
			var result = new byte[ciphertext.Length + metadata.Length];
			Buffer.BlockCopy(metadata, 0, result, 0, metadata.Length);
			Buffer.BlockCopy(ciphertext, 0, result, metadata.Length, ciphertext.Length);
			return result;
		}
	}
}
