/*
 * Submits a card or electronic-check payment to eProcessing Network as a form post whose x_ fields
 * ask for a delimited reply, then splits that reply into a PaymentStatus. Process picks the
 * endpoint and builds fields for the merchant login, billing and shipping contacts, payment method
 * and amount. It then forces TLS 1.2 and calls ToggleAllowUnsafeHeaderParsing before posting. The
 * reply is read by position: field 0 decides approval, and fields 3, 4 and 6 supply the notes,
 * auth code and transaction ID. Exceptions from the post or from indexing a short reply are not
 * caught here and reach the caller.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Text;
using Valvilio.Modules.Common;
using System.Net;

namespace Valvilio.Modules.Gateway
{
    sealed class EProcessingGateway : ValvilioDirectGateway
    {
        public override String Name { get { return "eProcessing Network"; } }

        private String PaymentUrl
        {
            get
            {
                // GatewayKey, when set, replaces the built-in endpoint URL.
                if (!String.IsNullOrEmpty(this.GatewayKey)) return this.GatewayKey;
                else return "https://www.eprocessingnetwork.com/cgi-bin/an/transact.pl";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            var payUrl = this.PaymentUrl;
            string resp;
            // Formatted with the invariant culture and two decimals, so the amount always uses a
            // period. For example, 12.5 becomes "12.50" even on a server whose culture uses a
            // comma for decimals.
            var total = ShoppingCart.Total.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            NameValueCollection req = new NameValueCollection();
            var status = new PaymentStatus();

            // Delimited data with no relay response makes the gateway answer directly in the body
            // of this post, which is parsed below.
            req.Add("x_delim_data", "True");
            req.Add("x_relay_response", "False");
            req.Add("x_login", this.MerchantId);
            req.Add("x_tran_key", this.MerchantKey);

            if (TestMode)
            {
                req.Add("x_test_request", "TRUE");
            }

            // These two fields fix the reply format: values separated by ~ and each wrapped in
            // single quotes. That is why every field read below has ' stripped.
            req.Add("x_delim_char", "~");
            req.Add("x_encap_char", "'");
            var names = new string[10];
            // The first word goes to x_first_name, and the remaining non-empty words are joined
            // with trailing spaces into x_last_name. A one-word name is sent as both.
            names = account.NameOnAccount.Split(' ');
            req.Add("x_first_name", names[0]);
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
                req.Add("x_last_name", names[0]);
            }
            else
            {
                req.Add("x_last_name", lastName);
            }

            req.Add("x_cust_id", customer.CustomerID.ToString());
            req.Add("x_company", customer.CompanyName);
            req.Add("x_email", customer.Email);
            req.Add("x_address", account.CardHolderAddress);
            req.Add("x_city", customer.City);
            req.Add("x_state", customer.State);
            req.Add("x_zip", account.CardHolderZip);
            req.Add("x_country", account.CardHolderCountryText);
            req.Add("x_phone", customer.HomePhone);
            req.Add("x_description", ShoppingCart.Summary);
            req.Add("x_ship_to_first_name", customer.FirstName);
            req.Add("x_ship_to_last_name", customer.LastName);
            req.Add("x_ship_to_address", customer.Address1);
            req.Add("x_ship_to_city", customer.City);
            req.Add("x_ship_to_state", customer.State);
            req.Add("x_ship_to_zip", customer.Zip);
            req.Add("x_ship_to_country", customer.CountryText);

            // PaymentType picks the method. CreditCard sends card fields, Checking or Savings send
            // ECHECK bank fields, and any other value sends neither.
            if (account.PaymentType == "CreditCard")
            {
                req.Add("x_method", "CC");
                req.Add("x_card_num", account.AccountNumber);
                req.Add("x_card_code", account.CVV2);
                req.Add("x_exp_date", account.ExpireDate);
            }
            else if (account.PaymentType == "Checking" || account.PaymentType == "Savings")
            {
                req.Add("x_method", "ECHECK");
                if (account.PaymentType == "Checking")
                {
                    req.Add("x_bank_acct_type", "CHECKING");
                }
                else
                {
                    req.Add("x_bank_acct_type", "SAVING");
                }
                req.Add("x_echeck_type", "WEB");
                req.Add("x_bank_aba_code", account.ACHRoutingNumber);
                req.Add("x_bank_acct_num", account.AccountNumber);
                req.Add("x_bank_name", account.ACHDescription);
                req.Add("x_bank_name", account.ACHDescription);
            }

            req.Add("x_recurring_billing", "NO");
            req.Add("x_amount", total);
            // With AuthorizeOnly the amount is only authorized. Otherwise it is authorized and
            // captured in one step.
            if (AuthorizeOnly)
            {
                req.Add("x_type", "auth_only");
            }
            else
            {
                req.Add("x_type", "AUTH_CAPTURE");
            }
            // This setting applies to every later ServicePointManager connection in the process,
            // not just this request, and limits them to TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The boolean result is ignored. If the reflection lookup fails, the post still goes
            // ahead with the default header parsing.
            ToggleAllowUnsafeHeaderParsing(true);
            
                using (var client = new ValvilioWebClient())
                {
                    resp = client.Post(payUrl, req, Encoding.GetEncoding(1252));
                }

                var processResult = resp.Split('~');

                // After the quotes are removed, only a leading field of "1" is an approval. Any
                // other value takes the declined branch.
                status.Success = processResult[0].Replace("'", string.Empty).Equals("1");
                
                // Process the eProcessing Network return
                if (status.Success)
                {
                    status.AuthCode = processResult[4].Replace("'", "");
                    status.TransID = processResult[6].Replace("'", "");
                    status.Notes = processResult[3].Replace("'", "");
                }
                else
                {
                    // On a decline the gateway's own reply fields are not kept. Fixed placeholder
                    // text is reported instead.
                    status.AuthCode = "Declined";
                    status.TransID = "Declined";
                    status.Notes = "Transaction declined.  Please check your payment information and try again.";
                }
           
            return status;
        }

        // Works around the error: "This header field has not been parsed."
        public static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            //Get the assembly that contains the internal class
            Assembly assembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));

            // Returns true only when the assembly, the internal type, its static Section instance
            // and the private field were all found and the field was set.
            if (assembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type settingsSectionType = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");

                if (settingsSectionType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    object anInstance = settingsSectionType.InvokeMember("Section",
                      BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework if unsafe header parsing is allowed
                        FieldInfo aUseUnsafeHeaderParsing = settingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            // The value is written on the shared settings instance, so it affects
                            // every later HTTP response parsed in the AppDomain, not only this
                            // gateway's.
                            aUseUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }

                    }

                }
            }
            // False means some lookup came back null and no setting was changed.
            return false;
        }
    }
}
