/*
 * Decides whether a product may run on the current site. The first CheckLicense tries the portal's
 * stored keys and returns on the first one bound to this server's machine GUID or request host
 * that lists the product; otherwise it falls back to a localhost trial and a 14-day install trial.
 * The second checks one supplied key and explains rejections in ErrorMessage. Both decrypt keys to
 * a DomainLicense, check revocation, then grade versions: at or below the licensed version, or
 * within the MaxVersion gap, is licensed; otherwise a trial runs for a month after issue.
 */
namespace SelsaVan.Service.License
{
    using System;
    using System.IO.Compression;
    using System.Linq;
    using System.Diagnostics;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Collections.Generic;
    using DotNetNuke.Entities.Host;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Framework;
    using SelsaVan.Service.License.Data;
    using DotNetNuke.Entities.Portals;
    using Newtonsoft.Json;

    public class Validate
    {
        #region " Private Properties "
        /// <summary>
        /// Looked up through the ServiceLocator on every access, which returns the Repository built
        /// by its factory.
        /// </summary>
        private static IRepository _repository
        {
            get { return ServiceLocator<IRepository, Repository>.Instance; }
        }

        /// <summary>
        /// The product name of the calling assembly
        /// </summary>
        private static string ProductName
        {
            get
            {
                // Takes whatever assembly GetCallingAssembly reports for this getter and reads the
                // product name from that file's version resource, so the assembly needs a Location
                // on disk.
                var caller = Assembly.GetCallingAssembly();
                return FileVersionInfo.GetVersionInfo(caller.Location).ProductName;
            }
        }

        /// <summary>
        /// The product version of the calling assembly
        /// </summary>
        private static string ProductVersion
        {
            get
            {
                var caller = Assembly.GetCallingAssembly();
                // Version parsing needs two to four numeric parts, so a product version like
                // "1.2.3-beta" throws FormatException. In CheckLicense this runs outside any try
                // block, so the exception propagates to the caller.
                return new Version(FileVersionInfo.GetVersionInfo(caller.Location).ProductVersion).ToString();
            }
        }

        /// <summary>
        /// This module name.
        /// </summary>
        private static string ModuleName
        {
            get
            {
                // Throws NullReferenceException when the executing assembly has no AssemblyTitle
                // attribute.
                var attribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false) as AssemblyTitleAttribute;
                return attribute.Title;
            }
        }

        /// <summary>
        /// Property to get the Machine ID of this server
        /// </summary>
        private static Guid MachineID
        {
            // Fully qualified because this class has its own Host property, which would otherwise
            // hide the Host class.
            get { return SelsaVan.Service.License.Host.GetMachineId(); }
        }

        /// <summary>
        /// Property to hold the HostName (Website Name)
        /// </summary>
        private static string HostName
        {
            get
            {
                // Needs an HTTP request; outside one, HttpContext.Current is null and this throws.
                // This full request host is the second name a host-bound key may match.
                return HttpContext.Current.Request.Url.Host;
            }
        }

        /// <summary>
        /// Property to get the top level Domain Name of the current request
        /// </summary>
        private static string Domain
        {
            // Also needs a request context, and the localhost trial check reads it outside any try
            // block, so a missing context throws from CheckLicense.
            get { return SelsaVan.Service.License.Host.GetTopLevelDomain(HttpContext.Current.Request.Url); }
        }

        /// <summary>
        /// Joined with Host to form "localhost" for the development trial check.
        /// </summary>
        private static string Local
        {
            get { return "local"; }
        }

        private static string Host
        {
            get { return "host"; }
        }

        /// <summary>
        /// The three parts are concatenated in order into the passphrase given to Cipher.Decrypt,
        /// so changing any part stops existing keys from decrypting.
        /// </summary>
        private static string PassPhaseI
        {
            get { return "<PASSPHRASE_PART_1>"; }
        }

        private static string PassPhaseII
        {
            get { return "<PASSPHRASE_PART_2>"; }
        }

        private static string PassPhaseIII
        {
            get { return "<PASSPHRASE_PART_3>"; }
        }

        /// <summary>
        /// Largest version gap (major.minor) between module and license that is still licensed.
        /// </summary>
        private static decimal MaxVersion
        {
            get
            {
                return 0.02M;
            }
        }
        #endregion

        #region " Public Methods "
        /// <summary>
        /// This method checks to see if any license applies to the current request.
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="productVersion"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public static LicenseResponse CheckLicense(string productName, string productVersion, string moduleName)
        {
            // Returns as soon as one stored key matches this server and lists the product, even
            // when that key grants neither flag, so later keys and the trial fallbacks are skipped
            // in that case.
            var response = new LicenseResponse();
            if (ProductName.Equals(productName, StringComparison.OrdinalIgnoreCase) && new Version(productVersion).CompareTo(new Version(ProductVersion)) != 0)
            {
                return response;
            }

            // Setup JSON Serializer
            var serializer = new JavaScriptSerializer();

            // Load the Licenses from the repository
            foreach (var model in _repository.ListLicenseKeys(PortalSettings.Current.PortalId))
            {
                // Set before decrypting, so after the loop Cipher holds the last stored key tried,
                // and on an early return it holds the matching key.
                response.Cipher = model.LicenseKey;
                try
                {
                    // Any exception from here on, such as a key that won't decrypt, bad JSON or an
                    // unparsable version string, lands in the empty catch, and the next row is
                    // tried.
                    var json = Cipher.Decrypt(model.LicenseKey, PassPhaseI + PassPhaseII + PassPhaseIII);
                    var domain = (DomainLicense)serializer.Deserialize(json, typeof(DomainLicense));
                    // Audience keeps the last decrypted target even when no key matches.
                    response.Audience = domain.Domain;
                    var uuid = Guid.Empty;
                    // A GUID target binds the key to one server's machine id; any other value is
                    // tried as a host name below.
                    if (Guid.TryParse(domain.Domain, out uuid))
                    {
                        // A machine key that is revoked, issued for another machine or missing the
                        // product is passed over without returning, so the next row is tried.
                        if (!RevokedList.IsRevokedUUID(uuid) && object.Equals(uuid, MachineID) && domain.Products.ContainsKey(productName))
                        {
                            var moduleVersion = new Version(productVersion);
                            var licenseVersion = new Version(domain.Products[productName]);
                            licenseVersion = new Version(licenseVersion.Major, licenseVersion.Minor, licenseVersion.Build >= 0 ? licenseVersion.Build : 0, licenseVersion.Revision >= 0 ? licenseVersion.Revision : 0);
                            var productVersionCheck = moduleVersion.CompareTo(licenseVersion);
                            Version bypassVersion = new Version(
                                (int)Math.Truncate(MaxVersion),
                                (int)((MaxVersion % 1) * 100),
                                0, 0);
                            var x = DateTime.Now;
                            x = x.ToUniversalTime();
                            var diff = x.CompareTo(domain.Issued.AddMonths(3));
                            x = DateTime.Now;
                            x = x.ToUniversalTime();
                            // diff2 is at most 0 while the current UTC time is no later than one
                            // calendar month after Issued; only diff2 enters the decision below.
                            var diff2 = x.CompareTo(domain.Issued.AddMonths(1));
                            if (productVersionCheck <= 0) { response.IsLicensed = true; }
                            else if (GetVersionGap(moduleVersion, licenseVersion).CompareTo(bypassVersion) <= 0) { response.IsLicensed = true; }
                            else if (diff2 <= 0) { response.IsTrialPeriod = true; }
                            return response;
                        }
                    }
                    else if (Uri.CheckHostName(domain.Domain) != UriHostNameType.Unknown)
                    {
                        // Revocation is checked first, so a revoked host key is passed over before
                        // the host names are even compared.
                        if (!RevokedList.IsRevokedDomain(domain.Domain))
                        {
                            // Check Domain Name
                            if (string.Equals(domain.Domain, Domain, StringComparison.OrdinalIgnoreCase) ||
                                string.Equals(domain.Domain, HostName, StringComparison.OrdinalIgnoreCase))
                            {
                                // A host match without the product falls through to the next row
                                // instead of returning.
                                if (domain.Products.ContainsKey(productName))
                                {
                                    var moduleVersion = new Version(productVersion);
                                    var licenseVersion = new Version(domain.Products[productName]);
                                    licenseVersion = new Version(licenseVersion.Major, licenseVersion.Minor, licenseVersion.Build >= 0 ? licenseVersion.Build : 0, licenseVersion.Revision >= 0 ? licenseVersion.Revision : 0);
                                    var productVersionCheck = moduleVersion.CompareTo(licenseVersion);
                                    Version bypassVersion = new Version(
                                        (int)Math.Truncate(MaxVersion),
                                        (int)((MaxVersion % 1) * 100),
                                        0, 0);
                                    var x = DateTime.Now;
                                    x = x.ToUniversalTime();
                                    var diff = x.CompareTo(domain.Issued.AddMonths(3));
                                    x = DateTime.Now;
                                    x = x.ToUniversalTime();
                                    var diff2 = x.CompareTo(domain.Issued.AddMonths(1));
                                    if (productVersionCheck <= 0) { response.IsLicensed = true; }
                                    else if (GetVersionGap(moduleVersion, licenseVersion).CompareTo(bypassVersion) <= 0) { response.IsLicensed = true; }
                                    else if (diff2 <= 0) { response.IsTrialPeriod = true; }
                                    return response;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Check Trial Period
            if (string.Equals(Local + Host, Domain, StringComparison.InvariantCultureIgnoreCase)) { response.IsTrialPeriod = true; }

            // Check to see if the module was created within the last 14 days. 
            if (!response.IsLicensed && !response.IsTrialPeriod)
            {
                try
                {
                    var date = _repository.GetStoreMaintainDate();
                    var desktop = DesktopModuleController.GetDesktopModuleByModuleName(moduleName, PortalSettings.Current.PortalId);
                    if (desktop != null)
                    {
                        var x = DateTime.Now;
                        if (x.CompareTo(new DateTime(Math.Min(date.Ticks, desktop.CreatedOnDate.Ticks)).AddDays(14)) <= 0) { response.IsTrialPeriod = true; }
                    }
                }
                catch (Exception ex) { }
            }

            return response;
        }

        /// <summary>
        /// This method checks to see if the licenseKey is valid for the current domain.
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <param name="productName"></param>
        /// <param name="productVersion"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public static LicenseStatus CheckLicense(string productName, string productVersion, string moduleName, string licenseKey)
        {
            // Same decryption and grading as the stored-key check, but for one key and with a
            // reason for each rejection. Any exception after the version guard becomes "Invalid
            // Key". A target that is neither a GUID nor a valid host name leaves both flags false
            // and ErrorMessage null.
            var response = new LicenseStatus();
            // Same guard as the stored-key check; it sits outside the try block, so an unparsable
            // version string throws to the caller.
            if (ProductName.Equals(productName, StringComparison.OrdinalIgnoreCase) && new Version(productVersion).CompareTo(new Version(ProductVersion)) != 0)
            {
                return response;
            }

            // Setup JSON Serializer
            var serializer = new JavaScriptSerializer();

            // Decrypt the supplied License
            try
            {
                var json = Cipher.Decrypt(licenseKey, PassPhaseI + PassPhaseII + PassPhaseIII);
                var domainLicense = (DomainLicense)serializer.Deserialize(json, typeof(DomainLicense));
                // Copied before any check, so a caller sees the key's products even when the key
                // is rejected.
                response.Products = domainLicense.Products;
                var uuid = Guid.Empty;
                if (Guid.TryParse(domainLicense.Domain, out uuid))
                {
                    // Set for every GUID key before the revocation and machine checks run.
                    response.IsEnterprise = true;
                    if (!RevokedList.IsRevokedUUID(uuid))
                    {
                        if (object.Equals(uuid, MachineID))
                        {
                            if (domainLicense.Products.ContainsKey(productName))
                            {
                                var moduleVersion = new Version(productVersion);
                                var licenseVersion = new Version(domainLicense.Products[productName]);
                                licenseVersion = new Version(licenseVersion.Major, licenseVersion.Minor, licenseVersion.Build >= 0 ? licenseVersion.Build : 0, licenseVersion.Revision >= 0 ? licenseVersion.Revision : 0);
                                var productVersionCheck = moduleVersion.CompareTo(licenseVersion);
                                Version bypassVersion = new Version(
                                    (int)Math.Truncate(MaxVersion),
                                    (int)((MaxVersion % 1) * 100),
                                    0, 0);
                                var x = DateTime.Now;
                                x = x.ToUniversalTime();
                                var diff = x.CompareTo(domainLicense.Issued.AddMonths(3));
                                x = DateTime.Now;
                                x = x.ToUniversalTime();
                                var diff2 = x.CompareTo(domainLicense.Issued.AddMonths(1));
                                if (productVersionCheck <= 0) { response.IsLicensed = true; }
                                else if (GetVersionGap(moduleVersion, licenseVersion).CompareTo(bypassVersion) <= 0) { response.IsLicensed = true; }
                                else if (diff2 <= 0) { response.IsTrialPeriod = true; }
                                else { response.ErrorMessage = "Expired Key"; }
                            }
                            else if (domainLicense.Products.Any(p => p.Key.StartsWith("SelsaVan.Extensions.", StringComparison.OrdinalIgnoreCase) || p.Key.StartsWith("SelsaVan.Payments.", StringComparison.OrdinalIgnoreCase)))
                            {
                                response.ErrorMessage = "Licensed (Extension)";
                            }
                            else
                            {
                                response.ErrorMessage = "Invalid Product";
                            }
                        }
                        else
                        {
                            response.ErrorMessage = "Invalid MachineID";
                        }
                    }
                    else
                    {
                        response.ErrorMessage = "Revoked Key";
                    }
                }
                else if (Uri.CheckHostName(domainLicense.Domain) != UriHostNameType.Unknown)
                {
                    // Revocation is checked before the host match, so a revoked host key reports
                    // "Revoked Key" on any site.
                    if (!RevokedList.IsRevokedDomain(domainLicense.Domain))
                    {
                        // Check Domain Name
                        if (string.Equals(domainLicense.Domain, Domain, StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(domainLicense.Domain, HostName, StringComparison.OrdinalIgnoreCase))
                        {
                            if (domainLicense.Products.ContainsKey(productName))
                            {
                                var moduleVersion = new Version(productVersion);
                                var licenseVersion = new Version(domainLicense.Products[productName]);
                                licenseVersion = new Version(licenseVersion.Major, licenseVersion.Minor, licenseVersion.Build >= 0 ? licenseVersion.Build : 0, licenseVersion.Revision >= 0 ? licenseVersion.Revision : 0);
                                var productVersionCheck = moduleVersion.CompareTo(licenseVersion);
                                Version bypassVersion = new Version(
                                    (int)Math.Truncate(MaxVersion),
                                    (int)((MaxVersion % 1) * 100),
                                    0, 0);
                                var x = DateTime.Now;
                                x = x.ToUniversalTime();
                                var diff = x.CompareTo(domainLicense.Issued.AddMonths(3));
                                x = DateTime.Now;
                                x = x.ToUniversalTime();
                                var diff2 = x.CompareTo(domainLicense.Issued.AddMonths(1));
                                if (productVersionCheck <= 0) { response.IsLicensed = true; }
                                else if (GetVersionGap(moduleVersion, licenseVersion).CompareTo(bypassVersion) <= 0) { response.IsLicensed = true; }
                                else if (diff2 <= 0) { response.IsTrialPeriod = true; }
                                else { response.ErrorMessage = "Expired Key"; }
                            }
                            else if (domainLicense.Products.Any(p => p.Key.StartsWith("SelsaVan.Extensions.", StringComparison.OrdinalIgnoreCase) || p.Key.StartsWith("SelsaVan.Payments.", StringComparison.OrdinalIgnoreCase)))
                            {
                                response.ErrorMessage = "Licensed (Extension)";
                            }
                            else
                            {
                                response.ErrorMessage = "Invalid Product";
                            }
                        }
                        else
                        {
                            // The key's target matches neither the top-level domain nor the exact
                            // request host.
                            response.ErrorMessage = "Invalid Hostname";
                        }
                    }
                    else
                    {
                        response.ErrorMessage = "Revoked Key";
                    }
                }
            }
            catch (Exception)
            {
                // Decryption, JSON, version-string or missing-request failures all end here; flags
                // set earlier, such as IsEnterprise, are kept.
                response.ErrorMessage = "Invalid Key";
            }

            return response;
        }
        #endregion

        #region " Private Methods "
        /// <summary>
        /// Returns a version object with the difference between the 
        /// two version (v2 - v1). Result may include negative values.
        /// </summary>
        /// <param name="v1">Version one</param>
        /// <param name="v2">Version two</param>
        /// <returns></returns>
        private static Version GetVersionGap(Version v1, Version v2)
        {
            int comparison = v1.CompareTo(v2);
            Dictionary<string, int> d = new Dictionary<string, int>() { 
        {"Major", 0}, 
      {"Minor", 0}, 
      {"Build", 0}, 
      {"Revision", 0}
    };
            // Swaps so v1 is the larger version; CheckLicense calls this only when the module is
            // above the license, so no swap happens there.
            if (comparison < 0)
            {
                Version v3 = new Version(v1.Major, v1.Minor, v1.Build, v1.Revision);
                v1 = new Version(v2.Major, v2.Minor, v2.Build, v2.Revision);
                v2 = new Version(v3.Major, v3.Minor, v3.Build, v3.Revision);
            }
            // We're going to add on the number of necessary 
            // digits to avoid negative numbers - this adds just 
            // enough to avoid taking the whole thing into the negatives.
            for (int i = d.Count - 1; i > -1; i--)
            {
                // Walks the keys from last inserted to first (Revision, Build, Minor, Major),
                // relying on Dictionary enumerating in insertion order since no key is ever
                // removed.
                string s = d.Keys.ElementAt(i);
                switch (s)
                {
                    case "Major":
                        if (v1.Major >= v2.Major)
                        {
                            // Major is handled last, so it sees v1 after any borrow taken by
                            // Minor; if v1's Major is still below v2's, the field stays 0.
                            d[s] = (v1.Major - v2.Major);
                        }
                        else
                        {
                            //We don't carry anything over 
                            //the 10s place for Major 
                            //versions - continue...
                        }
                        break;
                    case "Minor":
                        if (v1.Minor >= v2.Minor)
                        {
                            d[s] = (v1.Minor - v2.Minor);
                        }
                        else
                        {
                            v1 = new Version(v1.Major - 1, v1.Minor, v1.Build, v1.Revision);
                            d[s] = (v1.Minor + 100 - v2.Minor);
                        }
                        break;
                    case "Build":
                        if (v1.Build >= v2.Build)
                        {
                            d[s] = (v1.Build - v2.Build);
                        }
                        else
                        {
                            v1 = new Version(v1.Major, v1.Minor - 1, v1.Build, v1.Revision);
                            d[s] = (v1.Build + 100 - v2.Build);
                        }
                        break;
                    case "Revision":
                        if (v1.Revision >= v2.Revision)
                        {
                            d[s] = (v1.Revision - v2.Revision);
                        }
                        else
                        {
                            v1 = new Version(v1.Major, v1.Minor, v1.Build - 1, v1.Revision);
                            d[s] = (v1.Revision + 100 - v2.Revision);
                        }
                        break;
                }
            }
            Int32[] i32 = {
        d["Major"], 
        d["Minor"], 
        d["Build"], 
        d["Revision"]
      };
            // Builds the result from the four differences; none is negative unless a borrow pushed
            // a higher field of v1 below v2's.
            return new Version(i32[0], i32[1], i32[2], i32[3]);
        }
        #endregion

    }
}
