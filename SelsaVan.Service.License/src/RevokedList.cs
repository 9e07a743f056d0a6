/*
 * Checks a domain or a machine UUID against fixed lists of revoked values, comparing both
 * case-insensitively.
 */
using System;
using System.Linq;
using System.Web;

namespace SelsaVan.Service.License
{
    internal static class RevokedList
    {
        /// <summary>
        /// This is an expression-bodied property, so each access builds a new array and every check
        /// allocates the list again.
        /// </summary>
        private static string[] RevokedDomaines => new string[]
        {
            ""
        };

        private static string[] RevokedUUIDs => new string[]
        {
            "8E41E6AA-E493-4CDA-B07E-17D847384BF2",
            "5E210B42-9B90-B499-62F9-D578F66D7A6F",
            "4C4C4544-0057-3410-8042-B6C04F523532",
            "C7DDF8C0-357A-302B-CA23-81997DC6F54A",
            "BB2D0B42-0053-11E1-C77D-55ED9FECFE5D",
            "EB44D3B7-D95E-4168-B974-059CAC6BA685",
            "9BA62AEC-4A3E-23C3-DDBD-AEBEB2995BEB",
            "0F741C42-1AD0-4B7A-C56E-264DB787D609",
            "DC66D245-8BAA-4CF6-8C85-3F2B3F17162F",
            "7478B639-9C26-6D49-B1BF-EB351A224307",
        };

        public static bool IsRevokedDomain(string domain)
        {
            return RevokedDomaines.Contains(domain, StringComparer.OrdinalIgnoreCase);
        }

        public static bool IsRevokedUUID(Guid wmiUuid)
        {
            // Guid.ToString() gives the lowercase, hyphenated 36-character form without braces.
            // The listed entries are uppercase, so the OrdinalIgnoreCase comparison is what lets
            // them match.
            return RevokedUUIDs.Contains(wmiUuid.ToString(), StringComparer.OrdinalIgnoreCase);
        }
    }
}
