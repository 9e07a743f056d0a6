/*
 * Signs and verifies bytes with RSA through the CryptoAPI provider, hashing with the algorithm
 * chosen by T. Signing uses a private key held in a named machine-store container, while verifying
 * loads a public key from an XML string, so the two key parameters mean different things.
 */
using System;
using System.Security.Cryptography;

namespace PrilaRen
{
	public abstract class ValvilioHash : ISigner, IVerifier
	{
		public abstract byte[] ComputeHash(byte[] data);

		public abstract byte[] SignData(byte[] data, string key);

		public abstract bool VerifyData(byte[] data, byte[] signature, string key);
	}

	public class ValvilioHash<T> : ValvilioHash where T : HashAlgorithm, new()
	{
		public override byte[] ComputeHash(byte[] data)
		{
			using (HashAlgorithm hash = new T())
			{
				return hash.ComputeHash(data);
			}
		}

		public override byte[] SignData(byte[] data, string key)
		{
			// The key names a machine-store container; if no container has that name, one is
			// created with a new key.
			var param = new CspParameters
			{
				KeyContainerName = key,
				ProviderType = 1, //PROV_RSA_FULL 
				Flags = CspProviderFlags.UseMachineKeyStore
			};

			using (var rsa = new RSACryptoServiceProvider(param))
			using (HashAlgorithm hash = new T())
			{
				return rsa.SignData(data, hash);
			}
		}

		public override bool VerifyData(byte[] data, byte[] signature, string key)
		{
			var param = new CspParameters
			{
				ProviderType = 1, //PROV_RSA_FULL 
				Flags = CspProviderFlags.UseMachineKeyStore
			};

			// With no container name a temporary key is generated, and PersistKeyInCsp false keeps
			// it from being stored before FromXmlString replaces it.
			using (var rsa = new RSACryptoServiceProvider(param) { PersistKeyInCsp = false })
			using (HashAlgorithm hash = new T())
			{
				rsa.FromXmlString(key);
				// T must be the same hash algorithm that was used when signing, or verification
				// returns false.
				return rsa.VerifyData(data, hash, signature);
			}
		}
	}
}
