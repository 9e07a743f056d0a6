/*
 * Produces a signed license string. A DomainLicense parsed from JSON is re-serialized, signed with
 * an RSA private key given as XML, and packed with a length prefix and its signature into Base64.
 */
namespace SelsaVan.Service.License
{
    using System;
    using System.IO;
    using System.Text;
    using System.Security.Cryptography;
    using System.Xml.Serialization;
    using System.Web.Script.Serialization;
    using Newtonsoft.Json;

    public class LicenseUtils
    {
        /// <summary>
        /// The first argument must be the JSON text of a DomainLicense, since it is parsed with
        /// JavaScriptSerializer, not read as XML.
        /// </summary>
        internal static string GenerateLicense(string xmlPublicKey, string xmlPrivateKey)
        {
            // Setup JSON Serializer
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var domainLicense = (DomainLicense)serializer.Deserialize(xmlPublicKey, typeof(DomainLicense));

            return GenerateLicense(domainLicense, xmlPrivateKey);
        }

        private static string GenerateLicense(DomainLicense domainLicense, string xmlPrivateKey)
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            var dataStream = new StreamWriter(@"C:\Temp\publicKey.xml");
            rsaProvider.ToXmlString(true);

            // Serialize Data to JSON String
            string dataString = JsonConvert.SerializeObject(domainLicense);

            // An empty private key throws here, before any signing is attempted.
            if (string.IsNullOrEmpty(xmlPrivateKey))
            {
                throw new ArgumentNullException("xmlPrivateKey");
            }

            if (string.IsNullOrEmpty(dataString))
            {
                throw new ArgumentNullException("dataString");
            }

            // Convert data string into bytes
            byte[] rgb = Encoding.Unicode.GetBytes(dataString);

            // Create the RSA private provider
            var rsaPrivateProvider = new RSACryptoServiceProvider(2048);

            // The XML private key replaces the key pair generated by the constructor, and the
            // signature length equals that key's modulus size.
            rsaPrivateProvider.FromXmlString(xmlPrivateKey);

            // Sign our data
            byte[] signature = rsaPrivateProvider.SignData(rgb, new SHA1CryptoServiceProvider());

            // Create a byte array that will hold the length of the data (4 bytes), the data (Package_len bytes) and the signature length (signature.Length bytes)
            byte[] combined = new byte[4 + rgb.Length + signature.Length];
            // The layout is [4-byte data length][data][signature], with the length in the
            // machine's byte order. With 200 data bytes and a 2048-bit key, that is 4 + 200 + 256
            // = 460 bytes before Base64, and a reader uses the prefix to find where the signature
            // starts.
            Array.Copy(BitConverter.GetBytes(rgb.Length), combined, 4);
            Array.Copy(rgb, 0, combined, 4, rgb.Length);
            Array.Copy(signature, 0, combined, 4 + rgb.Length, signature.Length);

            // Convert our signed license into a Base64 string
            string license = Convert.ToBase64String(combined);

            return license;
        }
    }
}
