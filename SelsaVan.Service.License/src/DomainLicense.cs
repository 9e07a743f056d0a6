/*
 * Payload carried inside an encrypted license key: the issue date, the licensed target as a host
 * name or machine GUID, and a product-to-version map. The constructor defaults spare readers null
 * checks.
 */
namespace SelsaVan.Service.License
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    internal sealed class DomainLicense
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DomainLicense()
        {
            Issued = DateTime.MinValue;
            Domain = string.Empty;
            Products = new Dictionary<string, string>();
        }

        public DateTime Issued { get; set; }
        public string Domain { get; set; }
        public Dictionary<string, string> Products { get; set; }
    }
}
