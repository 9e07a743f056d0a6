/*
 * Collects payment helpers: classifying gateway codes as hosted, naming a card brand from a
 * number's first digit, mapping a culture string to a currency code, and decrypting stored account
 * numbers. All lookups are exact, case-sensitive string switches with a fixed fallback.
 * RoleManager adds a static administrator check against the current portal.
 */
using System.Web;
using System.Configuration;
using DotNetNuke.Framework;

namespace Valvilio.DNN.Modules.BillingMgr 
{
    public sealed class GatewayHelper 
    {
         
        public GatewayHelper(){}

        /// <summary>
        /// Matching is exact and case-sensitive: "DPSHosted" matches only in that mixed case, so
        /// "DPSHOSTED" returns false. Unlisted codes and null also return false.
        /// </summary>
        public bool IsHostedGateway(string gatewayCode)
        {
            var isHosted = false;

            switch (gatewayCode)
            {
                case "ANZHOSTED":
                case "AUTHNETHOSTED":
                case "BARCLAYCARDHOSTED":
                case "CBOSSHOSTED":
                case "DIBSHOSTED":
                case "DPSHosted":
                case "FIRSTDATAPAYPLUS":
                case "GOOGLECHECKOUT":
                case "MONERISHOSTED":
                case "MYGATEVIRTUAL":
                case "NETAXEPTHOSTED":
                case "NPPHOSTED":
                case "PAYMEX":
                case "PAYPALADAPTIVE":
                case "PAYPALSTD":
                case "PAYPALEXPRESS":
                case "PAYWAYHOSTED":
                case "REALTORHOSTED":
                case "SAGEPAYHOSTED":
                case "SETCOMHOSTED":
                case "SPANISHCONFEDERATION":
                case "SWIPEHOSTED":
                case "WORLDPAYHOSTED":
                case "WORLDPAYCARDSAVEHOSTED":
                case "CUSTOMHOSTEDGATEWAY":
                    isHosted = true;
                    break;
            }
            return isHosted;
        }

        /// <summary>
        /// Only the first digit is checked: "4…" gives VISA, "5…" MC, "3…" AMEX, "6…" DISC. Any
        /// other first character is returned as is, e.g. "9…" gives "9". An empty string makes
        /// Substring throw.
        /// </summary>
        public string GetCardType(string cardNumber)
        {
            string strCard = cardNumber.Substring(0, 1);
             
            switch (strCard)
            {
                case "4":
                    strCard = "VISA";
                    break;
                case "5":
                    strCard = "MC";
                    break;
                case "3":
                    strCard = "AMEX";
                    break;
                case "6":
                    strCard = "DISC";
                    break;
            }
            return strCard;
        }

        /// <summary>
        /// The match is case-sensitive: "en-gb" gives GBP but "en-GB" falls through to USD. "fr-FR"
        /// gives EUR, and anything else, including null, gives USD.
        /// </summary>
        public string GetCurrency(string currencyCode)
        {
            string theCurrency = "USD";            
             switch (currencyCode)
             {
                 case "en-gb":
                     theCurrency = "GBP";
                     break;
                 case "fr-FR":
                     theCurrency = "EUR";
                     break;                 
             }
            
            return theCurrency;
        }

        /// <summary>
        /// Null or empty input returns null, not "". The key is built exactly as in EncryptAcctNo,
        /// so both must change together for stored values to round-trip.
        /// </summary>
        public string DecryptMyData(string AccNo) 
		{
            if (!string.IsNullOrEmpty(AccNo))
            {
                Encryption objEnc = new Encryption();
                string StrCode = "ENCRYPTION_KEY_PLACEHOLDER";
                // The optional EncryptionKeyPrefix app setting is prepended, so encryption and
                // decryption must run under the same configuration.
                if (ConfigurationManager.AppSettings["EncryptionKeyPrefix"] != null)
                {
                    StrCode = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + StrCode;
                }

                return objEnc.DecryptData(StrCode, AccNo);
            }
            else
            {
                return null;
            }
		}        
         
    }

    public class RoleManager
    {

        public RoleManager()
        {
        }
        public static string UnAuthenticatedRedirectURL
        {
            get
            {
                return "Default.aspx";
            }
        }

        /// <summary>
        /// Needs PortalSettings.Current. Tests the current portal user against that portal's
        /// administrator role name.
        /// </summary>
        public static bool IsAdministrator()
        {
            return DotNetNuke.Entities.Portals.PortalSettings.Current.UserInfo.IsInRole(DotNetNuke.Entities.Portals.PortalSettings.Current.AdministratorRoleName);
        }


    } 
        
}
