/*
 * Checks PrilaRen's cipher and signed-licence classes. Text enciphered with a nonce comes back
 * only with that same nonce. A licence written under a freshly made RSA container is refused by a
 * reader checking against another key. The container is cleared in finally so the machine key
 * store keeps no test keys.
 */
using System.Security.Cryptography;
using System.Text;
using PrilaRen;
using Xunit;

namespace Valvilio.Tests
{
	public class PrilaRenTests
	{
		private static readonly byte[] Nonce = Encoding.UTF8.GetBytes("nonce-of-the-test");

		[Fact]
		public void CipherRoundTripNeedsTheSameNonce()
		{
			var cipher = new ValvilioCipher<AesCryptoServiceProvider>("test pass phrase");
			var data = cipher.EncipherText("licensed to example.com", Nonce);

			Assert.Equal("licensed to example.com", cipher.DecipherText(data, Nonce));
			Assert.ThrowsAny<CryptographicException>(() => cipher.DecipherText(data, Encoding.UTF8.GetBytes("another nonce!!")));
		}

		[Fact]
		public void LicenseSignedByAnotherKeyIsRefused()
		{
			var container = "valvilio-test-" + System.Guid.NewGuid().ToString("N");
			var cipher = new ValvilioCipher<AesCryptoServiceProvider>("test pass phrase");
			ValvilioHash hash = new ValvilioHash<SHA1CryptoServiceProvider>();
			var message = new LicenseWriter9(cipher, hash, container).WriteLicense("licensed to example.com", new byte[] { 9, 1 }, Nonce);

			try
			{
				// The refusal shows as a null result, not an exception.
				Assert.Null(new LicenseReader9(cipher, hash).ReadLicense(message, Nonce, 2, 128));
			}
			finally
			{
				new RSACryptoServiceProvider(new CspParameters { KeyContainerName = container, ProviderType = 1, Flags = CspProviderFlags.UseMachineKeyStore }) { PersistKeyInCsp = false }.Clear();
			}
		}
	}
}
