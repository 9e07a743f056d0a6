/*
 * Result of checking the portal's stored keys. The two flags decide whether a module may show or
 * run, while Audience and Cipher carry the licensed target and the raw key text for the usage
 * report. Both flags stay false unless a matching key or trial rule sets one.
 */
namespace SelsaVan.Service.License
{
    using System;

    [Serializable]
    public sealed class LicenseResponse
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LicenseResponse()
        {
            IsLicensed = false;
            IsTrialPeriod = false;
        }

        /// <summary>
        /// Flag to indicate whether module is Licensed (TRUE) or not (FALSE).
        /// </summary>
        public bool IsLicensed { get; set; }

        /// <summary>
        /// Flag to indicate whether module is in Trial Period (TRUE) or not (FALSE).
        /// </summary>
        public bool IsTrialPeriod { get; set; }

        /// <summary>
        /// The audience defined in the license.
        /// </summary>
        public string Audience { get; set; }

        /// <summary>
        /// The cipher from the license.
        /// </summary>
        public string Cipher { get; set; }
    }
}
