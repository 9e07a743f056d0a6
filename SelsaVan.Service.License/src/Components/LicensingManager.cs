/*
 * Turns license check results into yes/no answers for the hosting DotNetNuke page or extension
 * code. Modules get a decision to render plus an injected trial or expiry banner, and extensions
 * get a decision to run. The module and plain extension paths check the portal's stored keys
 * through Validate.CheckLicense, while the licenseKey overloads check one supplied key. With
 * controlUsage, a licensed or trial result is also reported to a remote endpoint, and only a 410
 * or 426 answer turns it into a refusal.
 */
namespace SelsaVan.Service.License.Components
{
    using System;
    using System.IO;
    using System.Net;
    using DotNetNuke.Entities.Portals;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.UI.UserControls;

    public class LicensingManager
    {
        /// <summary>
        /// Both banner methods register under this single key, so they share one script slot on the
        /// page.
        /// </summary>
        private static string licenseScriptKey = "_RazorCart_Licensing_Message";
        /// <summary>
        /// Base address of the licensing service; the usage report posts to its "/Control"
        /// sub-path.
        /// </summary>
        private static string licenseControlUrl = "https://licensing.cartvendor.example/API/Services/Licensing";

        /// <summary>
        /// Injects an HTML banner into the page as a client script block, with productName
        /// concatenated into the markup twice, exactly as given.
        /// </summary>
        private static void ApplyTrialMessage(string productName, System.Web.UI.Page dnnPage)
        {
            DotNetNuke.UI.Utilities.ClientAPI.RegisterClientScriptBlock(
                dnnPage,
                licenseScriptKey,
                "<div style=\"position: relative; font-size: 14px; padding: 10px 20px; font-weight: 600; z-index: 99999;\">" +
                    productName + " trial version! To request a license key <a href=\"https://www.cartvendor.example/Support/License-Request-Form\" " +
                    "target=\"_blank\">click here</a>. To purchase " + productName + " online visit <a href=\"https://www.cartvendor.example/Buy-Now\" target=\"_blank\">www.cartvendor.example</a></div>");
        }

        /// <summary>
        /// Same banner layout as the trial one, with expiry wording, under the same script key.
        /// </summary>
        private static void ApplyExpirationMessage(string productName, System.Web.UI.Page dnnPage)
        {
            DotNetNuke.UI.Utilities.ClientAPI.RegisterClientScriptBlock(
                dnnPage,
                licenseScriptKey,
                "<div style=\"position: relative; font-size: 14px; padding: 10px 20px; font-weight: 600; z-index: 99999;\">" +
                    productName + " trial period has expired! To request a license key <a href=\"https://www.cartvendor.example/Support/License-Request-Form\" " +
                    "target=\"_blank\">click here</a>. To purchase " + productName + " online visit <a href=\"https://www.cartvendor.example/Buy-Now\" target=\"_blank\">www.cartvendor.example</a></div>");
        }


        /// <summary>
        /// Maps the stored-key check to a view decision. Licensed returns true with no banner,
        /// trial returns true and adds the trial banner, and anything else adds the expiry banner
        /// and returns false. A current portal and HTTP request are required, since the check reads
        /// PortalSettings.Current and the request URL.
        /// </summary>
        public static bool IsModuleLicenseAllowView(string productName, string productVersion, string moduleName, System.Web.UI.Page dnnPage)
        {
            var licenseServiceResponse = Validate.CheckLicense(productName, productVersion, moduleName);
            if (licenseServiceResponse.IsLicensed) //Perpetual License
            {
                return true;
            }
            if (licenseServiceResponse.IsTrialPeriod) //Trial Period
            {
                //Display Trial Message
                ApplyTrialMessage(productName, dnnPage);
                return true;
            }

            ApplyExpirationMessage(productName, dnnPage);
            return false;
        }

        /// <summary>
        /// Plain check that never contacts the licensing service.
        /// </summary>
        public static bool IsExtensionLicenseAllowExecute(string productName, string productVersion, string moduleName)
        {
            return IsExtensionLicenseAllowExecute(productName, productVersion, moduleName, false);
        }
        /// <summary>
        /// A false result from the check never reaches the server. With controlUsage, a licensed or
        /// trial result is reported and the method stays permissive: success, any status other than
        /// 410 or 426, or a failure with no response all return true. Only WebException is caught,
        /// so other exceptions reach the caller.
        /// </summary>
        public static bool IsExtensionLicenseAllowExecute(string productName, string productVersion, string moduleName, bool controlUsage)
        {
            var licenseServiceResponse = Validate.CheckLicense(productName, productVersion, moduleName);
            if (licenseServiceResponse.IsLicensed || licenseServiceResponse.IsTrialPeriod)
            {
                if (controlUsage)
                {
                    // Build URL
                    var licenseServiceUri = new Uri(licenseControlUrl + "/Control");

                    var wr = (HttpWebRequest)WebRequest.Create(licenseServiceUri);
                    wr.Method = WebRequestMethods.Http.Post;
                    wr.ContentType = "application/x-www-form-urlencoded";
                    // The Basic credential is LicenseResponse.Cipher, which holds the raw stored
                    // key of the last repository row the check looked at.
                    wr.Headers.Add(HttpRequestHeader.Authorization, String.Format("Basic {0}", licenseServiceResponse.Cipher));

                    try
                    {
                        // Write Body
                        using (var requestStream = new StreamWriter(wr.GetRequestStream()))
                        {
                            // The "/Control" URI has no query string, so this starts as an empty
                            // collection whose ToString form-encodes the added pair; an Audience
                            // of "abc" gives the body "Subject=abc".
                            var body = System.Web.HttpUtility.ParseQueryString(licenseServiceUri.Query);
                            body.Add("Subject", licenseServiceResponse.Audience);
                            requestStream.Write(body.ToString());
                            requestStream.Flush();
                            requestStream.Close();
                        }

                        // Make Service Call
                        using (var wResp = wr.GetResponse())
                        {
                            // Read response from Service
                            using (var readStream = wResp.GetResponseStream())
                            {
                                using (var readStreamReader = new StreamReader(readStream))
                                {
                                    // The body is read only to complete the exchange; its content
                                    // is never inspected, and reaching this point counts as
                                    // allowed.
                                    string value = readStreamReader.ReadToEnd();
                                }
                            }
                        }

                        return true;
                    }
                    catch (WebException ex)
                    {
                        using (var response = (HttpWebResponse)ex.Response)
                        {
                            // No response object means no HTTP answer arrived, for example after a
                            // DNS or connection failure, and that is treated as allowed.
                            if (response == null)
                            {
                                return true;
                            }

                            // Only Gone and UpgradeRequired deny; every other error status falls
                            // through to allowed.
                            var httpStatusCode = response.StatusCode;
                            // GONE (410) or UpgradeRequired (426)
                            if (httpStatusCode == HttpStatusCode.Gone || httpStatusCode == HttpStatusCode.UpgradeRequired)
                            {
                                return false;
                            }

                            // Any other error return true - license server unavailable. 
                            return true;
                        }
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks a single supplied key instead of the portal's stored keys, without a usage
        /// report.
        /// </summary>
        public static bool IsExtensionLicenseAllowExecute(string productName, string productVersion, string moduleName, string licenseKey)
        {
            return IsExtensionLicenseAllowExecute(productName, productVersion, moduleName, licenseKey, false);
        }
        /// <summary>
        /// The answer comes only from the two LicenseStatus flags; ErrorMessage and IsEnterprise
        /// are not consulted.
        /// </summary>
        public static bool IsExtensionLicenseAllowExecute(string productName, string productVersion, string moduleName, string licenseKey, bool controlUsage)
        {
            var licenseServiceResponse = Validate.CheckLicense(productName, productVersion, moduleName, licenseKey);
            if (licenseServiceResponse.IsLicensed || licenseServiceResponse.IsTrialPeriod)
            {
                return true;
            }

            return false;
        }
    }
}
