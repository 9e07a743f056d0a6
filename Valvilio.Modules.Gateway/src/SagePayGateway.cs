/*
 * Posts a bankcard sale or authorization as ASCII form fields and reads the outcome from
 * fixed-width positions in the plain-text reply. Process builds the request from the merchant
 * credentials, the card and the customer. Field then cuts each value out of the reply without
 * failing when the reply is short.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Sage Payment Solutions (US) bankcard transactions over HTTPS (M_id / M_key)
    /// </summary>
    internal sealed class SagePayGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Sage Payment Solutions"; }
        }

        /// <summary>
        /// One address for test and live; the merchant account decides
        /// </summary>
        private string PaymentUrl
        {
            get { return "https://www.sagepayments.net/cgi-bin/eftBankcard.dll?transaction"; }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            NameValueCollection req = new NameValueCollection();
            string result;

            req.Add("M_id", MerchantId);
            req.Add("M_key", MerchantKey);
            req.Add("T_code", AuthorizeOnly ? "02" : "01"); // 01 sale, 02 authorization only
            req.Add("T_amt", Math.Round(ShoppingCart.Total, 2).ToString("0.00", CultureInfo.InvariantCulture));
            req.Add("T_ordernum", ShoppingCart.OrderID.ToString());
            req.Add("C_name", account.NameOnAccount);
            req.Add("C_address", account.CardHolderAddress);
            req.Add("C_city", account.CardHolderCity);
            req.Add("C_state", account.CardHolderState);
            req.Add("C_zip", account.CardHolderZip);
            req.Add("C_country", account.CardHolderCountry);
            req.Add("C_email", customer.Email);
            req.Add("C_telephone", customer.HomePhone);
            req.Add("C_cardnumber", account.AccountNumber);
            // MMYY, taken from the first four characters of ExpireDate.
            req.Add("C_exp", account.ExpireDate.Substring(0, 2) + account.ExpireDate.Substring(2, 2));
            req.Add("C_cvv", account.CVV2);

            using (ValvilioWebClient client = new ValvilioWebClient())
            {
                result = client.Post(PaymentUrl, req, Encoding.ASCII);
            }

            // Fixed positions after the leading STX: approval indicator (A approved, E error, X declined),
            // 6-character code, 32-character message, front-end/CVV/AVS/risk indicators, 10-character reference.
            string reply = result.TrimStart('\x02');
            // An empty reply, or one starting with E or X, is Declined.
            status.Success = reply.Length > 0 && reply[0] == 'A';
            status.Status = status.Success ? "Approved" : "Declined";
            // Offsets count from after the STX: the indicator is at 0, the code at 1–6, the
            // message at 7–38, six indicator characters at 39–44, and the reference from 45.
            status.AuthCode = Field(reply, 1, 6);
            status.Notes = Field(reply, 7, 32);
            status.TransID = Field(reply, 45, 10);

            return status;
        }

        /// <summary>
        /// Cuts a padded fixed-width field and trims its padding. A start past the end returns an
        /// empty string, and a field cut short by the end of the reply is returned in part. For a
        /// 50-character reply, Field(reply, 45, 10) takes characters 45 to 49.
        /// </summary>
        private static string Field(string reply, int start, int length)
        {
            if (reply.Length <= start)
            {
                return string.Empty;
            }

            return reply.Substring(start, Math.Min(length, reply.Length - start)).Trim();
        }
    }
}
