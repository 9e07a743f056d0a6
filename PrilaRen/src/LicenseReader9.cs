/*
 * Splits a license message into a body and a trailing signature, checks the signature with a
 * public key taken from resources, and then decrypts the ciphertext that follows the metadata
 * prefix.
 */
using System;

namespace PrilaRen
{
	public class LicenseReader9
	{
		private readonly IDecryptor cipher;
		private readonly IVerifier hash;
		private readonly string key;

		public LicenseReader9(IDecryptor cipher, IVerifier hash)
		{
			this.cipher = cipher;
			this.hash = hash;
			this.key = Properties.Resources.ValvilioPublicKey;
		}

		/// <summary>
		/// The layout matches LicenseWriter9: metadata, then ciphertext, then signature. For
		/// example, with 164 data bytes and length 128, the body is bytes 0–35 and the signature is
		/// bytes 36–163. An offset of 4 then gives 32 ciphertext bytes.
		/// </summary>
		public string ReadLicense(byte[] data, byte[] nonce, int offset, int length)
		{
			var signature = new byte[length];
			var body = new byte[data.Length - signature.Length];
			Buffer.BlockCopy(data, 0, body, 0, body.Length);
			Buffer.BlockCopy(data, body.Length, signature, 0, signature.Length);

			// A failed check returns null before any decryption is tried.
			if (!hash.VerifyData(body, signature, key))
				return null;

			var ciphertext = DecodeLicense(data, offset, body.Length);
			return cipher.DecipherText(ciphertext, nonce);
		}

		private byte[] DecodeLicense(byte[] message, int offset, int length)
		{
			var ciphertext = new byte[length - offset];
			Buffer.BlockCopy(message, offset, ciphertext, 0, ciphertext.Length);
			return ciphertext;
		}
	}
}
