/*
 * Result of checking one supplied key. It holds the flags, a reason in ErrorMessage when the key
 * doesn't license the product, and the key's own product map for display.
 */
namespace SelsaVan.Service.License
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class LicenseStatus
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LicenseStatus()
        {
            // IsEnterprise becomes true for any key bound to a machine GUID, even one later
            // rejected as revoked or issued for another machine.
            IsEnterprise = false;
            IsLicensed = false;
            IsTrialPeriod = false;

            // Replaced by the key's own dictionary once the key decrypts, so it stays this empty
            // map when decryption or parsing failed or the version guard returned early.
            Products = new Dictionary<string, string>();
        }

        /// <summary>
        /// Flag to indicate whether License is for an Enterprise (TRUE) or not (FALSE).
        /// </summary>
        public bool IsEnterprise { get; set; }

        /// <summary>
        /// Flag to indicate whether module is Licensed (TRUE) or not (FALSE).
        /// </summary>
        public bool IsLicensed { get; set; }

        /// <summary>
        /// Flag to indicate whether module is in Trial Period (TRUE) or not (FALSE).
        /// </summary>
        public bool IsTrialPeriod { get; set; }

        /// <summary>
        /// Any erros while checking the license.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The Name of the Products and version its valid for
        /// </summary>
        public Dictionary<string, string> Products { get; set; }
    }
}
