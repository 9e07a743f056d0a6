/*
 * Runs a card sale through Elavon's VirtualMerchant process.do endpoint, using the demo or the
 * live URL depending on TestMode. Process builds ssl_ form fields for credentials, card, amount
 * and billing contact and posts them. ParseQueryString1 then turns the plain-text reply into
 * key/value pairs. An errorCode in the reply, an ssl_result other than "0", or any exception each
 * give a non-successful status. Notes is built from the reply's error and result messages or from
 * the exception text.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Text;
using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    sealed class ElavonGateway : ValvilioDirectGateway
    {

        public override String Name { get { return "Elavon"; } }

        private String PaymentUrl
        {
            get
            {
                return (TestMode ? "https://demo.myvirtualmerchant.com/VirtualMerchantDemo/process.do" :
            "https://www.myvirtualmerchant.com/VirtualMerchant/process.do");
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            var status = new PaymentStatus();
            String resp;
            var req = new NameValueCollection();
            var total = Math.Round(ShoppingCart.Total, 2);

            // TestMode acts twice: as this field, and through PaymentUrl choosing the demo
            // endpoint.
            req.Add("ssl_test_mode", (TestMode ? "true" : "false"));
            var merchantid = this.MerchantId;
            var userid = this.UserId;
            var password = this.Password;

            req.Add("ssl_merchant_id", merchantid);
            req.Add("ssl_user_id", userid);
            req.Add("ssl_pin", password); // The PIN is an alpha or numeric equivalent for the PIN Code. It is only required if the Merchant Account is configured to validate the PIN number. This feature is available only for the ssl_transaction_type of ccsale.
            req.Add("ssl_show_form", "false");
            // With the form disabled and ASCII output, the reply is plain key=value lines, which
            // is the format ParseQueryString1 splits.
            req.Add("ssl_result_format", "ASCII");
            req.Add("ssl_transaction_type", "ccsale");
            
            req.Add("ssl_card_number", account.AccountNumber);
            req.Add("ssl_exp_date", account.ExpireDate);
            req.Add("ssl_cvv2cvc2_indicator", "1");//1=present, 9=illegible, 2=not on card
            req.Add("ssl_cvv2cvc2", account.CVV2);
            req.Add("ssl_amount", total.ToString());
            req.Add("ssl_salestax", "0");


            // Billing Information
            req.Add("ssl_avs_address", account.CardHolderAddress.Length > 30 ? account.CardHolderAddress.Substring(0, 29) : account.CardHolderAddress);
            if (customer.Country == "US")
            {
                // For US customers only the first five characters of the card holder ZIP are sent,
                // so "12345-6789" becomes "12345".
                req.Add("ssl_avs_zip", account.CardHolderZip.Substring(0, 5));
            }
            else
            {
                req.Add("ssl_avs_zip", account.CardHolderZip);
            }
            req.Add("ssl_city", customer.City);
            req.Add("ssl_state", customer.State);
            req.Add("ssl_country", customer.Country);
            req.Add("ssl_phone", customer.HomePhone);
            req.Add("ssl_email", customer.Email);
            req.Add("ssl_company", customer.CompanyName);


            var names = new string[10];
            // The first word becomes ssl_first_name, and the remaining non-empty words are joined
            // with trailing spaces into lastName. A one-word name is sent as both first and last
            // name.
            names = account.NameOnAccount.Split(' ');
            req.Add("ssl_first_name", names[0]);
            var lastName = "";

            for (var i = 1; i < names.Length; i++)
            {
                if (names[i] != "")
                {
                    lastName = lastName + names[i] + " ";
                }
            }

            if (lastName == "")
            {
                req.Add("ssl_last_name", names[0]);
            }
            else
            {
                req.Add("ssl_last_name", lastName);
            }
            // The customer code gets the joined remaining words, so for a one-word name it is
            // empty even though ssl_last_name repeats the first name.
            req.Add("ssl_customer_code", lastName);



            // Perform the transaction
            try
            {
                using (var client = new ValvilioWebClient())
                {
                    resp = client.Post(PaymentUrl, req, Encoding.GetEncoding(1252));
                }
                var obj = ParseQueryString1(resp);

                // A reply with no errorCode was processed by the gateway, and only ssl_result "0"
                // is an approval. If ssl_result is missing, Equals is called on null, and the
                // catch below reports that exception.
                if (string.IsNullOrEmpty(obj.Get("errorCode")))  //No errors
                {
                    var result = obj.Get("ssl_result");
                    status.Success = result.Equals("0");

                    // Process the Elavon (VirtualMerchant) return
                    if (status.Success)
                    {
                        status.Status = "Approved";
                        status.AuthCode = obj.Get("ssl_approval_code");
                        status.TransID = obj.Get("ssl_txn_id");
                        status.Notes = obj.Get("ssl_result_message");
                    }
                    else
                    {
                        status.Status = "Declined";
                        // Missing keys come back null and concatenate as empty text, so a decline
                        // that has only a result message gives Notes of "--" followed by that
                        // message.
                        status.Notes = obj.Get("errorCode") + "-" + obj.Get("errorMessage") + "-" + obj.Get("ssl_result_message");
                    }
                }
                else    //ErrorCodes: 5000, 5040
                {
                    //Handle Error
                    status.Status = "Declined";
                    status.Notes = obj.Get("errorCode") + "-" + obj.Get("errorMessage") + "-" + obj.Get("ssl_result_message");
                }
            }

            // Catch And Process Exceptions
            catch (Exception exc)
            {
                status.Success = false;
                status.Status = "false";
                status.Notes = exc.Message;
            }

            return status;
        }

        // Utility Function to Parse Query String
        public static NameValueCollection ParseQueryString1(string s)
        {
            // Splits on newlines rather than &, reading one key=value pair per line, after
            // dropping everything up to and including the first '?'. For example,
            // "ssl_result=0\nssl_txn_id=X" gives two entries. A line with no '=' or with several
            // '=' takes the else branch, so "a=b=c" is stored as key "a" with an empty value. A
            // trailing newline adds an empty key, and a line ending in \r keeps the \r in its
            // value.
            var nvc = new NameValueCollection();

            // remove anything other than query string from url
            if (s.Contains("?"))
            {
                s = s.Substring(s.IndexOf('?') + 1);
            }

            foreach (var vp in Regex.Split(s, "\n"))
            {
                var singlePair = Regex.Split(vp, "=");
                if (singlePair.Length == 2)
                {
                    nvc.Add(singlePair[0], singlePair[1]);
                }
                else
                {
                    // only one key with no value specified in query string
                    nvc.Add(singlePair[0], string.Empty);
                }
            }

            return nvc;
        }
    }
}
