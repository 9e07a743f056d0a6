/*
 * Holds one stored license row as the repository reads it: the key text, owning portal, status and
 * a product-to-version map.
 */
using System;
using System.Collections.Generic;
using SelsaVan.Service.License.Components;

namespace SelsaVan.Service.License.Data.ModelDataContext
{
    public sealed class LicenseInfo
    {
        public LicenseInfo Copy()
        {
            // Shallow copy: the copy and the original share the same Products dictionary.
            return (LicenseInfo)MemberwiseClone();
        }

        public LicenseInfo Clone()
        {
            // Deep copy through a JSON round trip, so the clone gets its own Products dictionary.
            return this.DeepClone();
        }

        public int LicenseKeyID { get; set; }
        public string Hostname { get; set; }
        public string LicenseKey { get; set; }
        public DateTime CreateDate { get; set; }
        public int CreatedByUser { get; set; }
        public int PortalID { get; set; }
        public Dictionary<string, string> Products { get; set; }
        public bool IsEnterprise { get; set; }
        public string Status { get; set; }
    }
}
