/*
 * Reports whether a signature matches the given bytes under a key.
 */
namespace PrilaRen
{
	public interface IVerifier
	{
		bool VerifyData(byte[] data, byte[] signature, string key);
	}
}
