/*
 * Recovers text from ciphertext with the nonce used when encrypting.
 */
namespace PrilaRen
{
	public interface IDecryptor
	{
		string DecipherText(byte[] ciphertext, byte[] nonce);
	}
}
