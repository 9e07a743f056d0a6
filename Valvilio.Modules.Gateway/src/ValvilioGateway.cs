using System;
using System.Globalization;

namespace Valvilio.Modules.Common
{
    /// <summary>
    /// Base class of every payment gateway: the cart to charge, the merchant's gateway settings
    /// that the module copies in before it calls the gateway, and the helpers the gateways share.
    /// </summary>
    public abstract class ValvilioGateway
    {
        /// <summary>
        /// Display name of the gateway
        /// </summary>
        public abstract string Name { get; }

        public IShoppingCart ShoppingCart { get; set; }

        public string MerchantId { get; set; }

        public string MerchantKey { get; set; }

        public string GatewayId { get; set; }

        public string GatewayKey { get; set; }

        public string UserId { get; set; }

        public string Password { get; set; }

        public bool TestMode { get; set; }

        public bool AuthorizeOnly { get; set; }

        public string HostedReturnUrl { get; set; }

        public string NotificationUrl { get; set; }

        public string StoreName { get; set; }

        public string StoreNumber { get; set; }

        /// <summary>
        /// Culture name of the store's currency, e.g. "en-US"
        /// </summary>
        public string StoreCulture { get; set; }

        public string DefaultCountry { get; set; }

        public string CustomText { get; set; }

        public string CustomUrl { get; set; }

        public string CustomEmail { get; set; }

        public string BackgroundUrl { get; set; }

        public string PublicKeyFile { get; set; }

        /// <summary>
        /// Returns the text inside the first element named nodeName of an xml string, or an empty
        /// string when there is no such element.
        /// </summary>
        protected string GetNodeValue(string xmlString, string nodeName)
        {
            if (string.IsNullOrEmpty(xmlString))
            {
                return string.Empty;
            }

            int startPos = xmlString.IndexOf("<" + nodeName + ">", StringComparison.Ordinal);
            if (startPos < 0)
            {
                startPos = xmlString.IndexOf("<" + nodeName + " ", StringComparison.Ordinal);
            }
            if (startPos < 0)
            {
                return string.Empty;
            }

            startPos = xmlString.IndexOf('>', startPos) + 1;
            int endPos = xmlString.IndexOf("</" + nodeName + ">", startPos, StringComparison.Ordinal);
            return endPos < 0 ? string.Empty : xmlString.Substring(startPos, endPos - startPos);
        }

        /// <summary>
        /// Card brand from the leading digits of the card number
        /// </summary>
        protected CreditCardType GetCreditCardType(string accountNumber)
        {
            string number = (accountNumber ?? string.Empty).Trim();
            int two, four;
            int.TryParse(number.Length >= 2 ? number.Substring(0, 2) : null, out two);
            int.TryParse(number.Length >= 4 ? number.Substring(0, 4) : null, out four);

            if (number.StartsWith("4", StringComparison.Ordinal))
            {
                return CreditCardType.Visa;
            }
            if ((two >= 51 && two <= 55) || (four >= 2221 && four <= 2720))
            {
                return CreditCardType.MasterCard;
            }
            if (two == 34 || two == 37)
            {
                return CreditCardType.Amex;
            }
            if (four == 6011 || two == 65 || (four >= 6440 && four <= 6499))
            {
                return CreditCardType.Discover;
            }

            throw new ArgumentException("Unsupported card number.", "accountNumber");
        }

        /// <summary>
        /// ISO currency code of a culture name, e.g. "en-GB" gives "GBP"
        /// </summary>
        protected string GetCurrency(string culture)
        {
            return new RegionInfo(culture).ISOCurrencySymbol;
        }

        /// <summary>
        /// Date (yyyy-MM-dd) on which a trial of trialOccurrences intervals ends, counted from the
        /// recurring start date, or from today when the subscription starts now.
        /// </summary>
        protected string CalcTrialEndDate(string trialInterval, int trialOccurrences, string recurringStartDate, string recurStartDateSetup)
        {
            DateTime startDate = DateTime.Today;
            if (recurStartDateSetup != Globals.RecurStartDateSetup.StartNow && !string.IsNullOrEmpty(recurringStartDate))
            {
                startDate = Convert.ToDateTime(recurringStartDate);
            }

            return ValvilioSubscription.CalcSubEndDate(trialInterval, trialOccurrences, startDate).ToString("yyyy-MM-dd");
        }
    }
}
