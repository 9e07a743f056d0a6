/*
 * Encrypts a string to bytes, keyed by a caller-supplied nonce.
 */
namespace PrilaRen
{
	public interface IEncryptor
	{
		byte[] EncipherText(string plaintext, byte[] nonce);
	}
}
