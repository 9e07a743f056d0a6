/*
 * Signs bytes with a key given as a string and returns the signature.
 */
namespace PrilaRen
{
	public interface ISigner
	{
		byte[] SignData(byte[] data, string key);
	}
}
