/*
 * Charges a card through BluePay's bp20post interface with a hand-built form post signed by an MD5
 * seal, and can also set up rebilling. Process first sends a SALE for the rounded cart total. When
 * that succeeds and the request's UseGatewayRecurring item is true, it sends one zero-amount AUTH
 * with rebill fields for each recurring cart line, reusing the name split and the seal recipe of
 * the sale. Both kinds of reply are read as query strings, and a refused rebill changes only
 * Notes. ByteArrayToString turns each seal hash into hex.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Valvilio.Modules.Common;
using System.Security.Cryptography; //used for MD5 in bluepay
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Valvilio.Modules.Gateway
{
    using System;

    internal sealed class BluePayGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get 
            {
                return "BluePay";
            }
        }

        private string PaymentUrl
        {
            get
            {
                return "https://secure.bluepay.com/interfaces/bp20post";
            }
        }

        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {

            decimal amount = System.Math.Round(ShoppingCart.Total, 2);
            PaymentStatus status = new PaymentStatus();
            string message = string.Empty;
            // mode goes into both kinds of request, so TEST or LIVE applies to the sale and to
            // every rebill setup.
            string mode = this.TestMode ? "TEST" : "LIVE";
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();

            // AllowAutoRedirect is off, so a redirect reply is returned as it is instead of being
            // followed.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(this.PaymentUrl));
            req.AllowAutoRedirect = false;
            // ServerCertificateValidationCallback is a process-wide static, so this check applies
            // to every later HTTPS connection in the process. The callback accepts a certificate
            // only when there are no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

            string data = "ACCOUNT_ID=" + HttpUtility.UrlEncode(this.MerchantId);
            data = data + "&TRANS_TYPE=SALE";
            data = data + "&MODE=" + HttpUtility.UrlEncode(mode);
            data = data + "&AMOUNT=" + HttpUtility.UrlEncode(amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            String[] name = new String[10];
            // Splitting on single spaces keeps empty entries, so "First Middle  Last" gives First,
            // Middle, "" and Last. NAME1 is the first word, and the loop joins the remaining
            // non-empty words into "Middle Last". A one-word name leaves no rest, so NAME2 repeats
            // it. An empty NameOnAccount yields one empty entry, so both names are empty.
            name = account.NameOnAccount.Split(' ');
            data = data + "&NAME1=" + HttpUtility.UrlEncode(name[0]);

            string tmpLname = "";
            for (int c = 1; c < name.Length; c++)
            {
                if (name[c] != "")
                    tmpLname += name[c] + " ";
            }
            if (tmpLname == "")
            {
                data = data + "&NAME2=" + HttpUtility.UrlEncode(name[0].TrimEnd());
            }
            else
            {
                data = data + "&NAME2=" + HttpUtility.UrlEncode(tmpLname.TrimEnd());
            }

            data = data + "&ADDR1=" + HttpUtility.UrlEncode(account.CardHolderAddress);
            data = data + "&CITY=" + HttpUtility.UrlEncode(customer.City);
            data = data + "&STATE=" + HttpUtility.UrlEncode(customer.State);
            data = data + "&ZIP=" + HttpUtility.UrlEncode(account.CardHolderZip);
            data = data + "&COUNTRY=" + HttpUtility.UrlEncode(customer.Country);
            data = data + "&PAYMENT_ACCOUNT=" + HttpUtility.UrlEncode(account.AccountNumber);
            data = data + "&CARD_EXPIRE=" + HttpUtility.UrlEncode(account.ExpireDate);
            data = data + "&CARD_CVV2=" + HttpUtility.UrlEncode(account.CVV2);

            //create TAMPER_PROOF_SEAL
            string password = this.MerchantKey;
            // The seal is MD5 over MerchantKey, MerchantId, "SALE", the amount text, the first
            // name word and the card number, joined without separators. It uses the same amount
            // text and first word as the AMOUNT and NAME1 fields, so a change to how either field
            // is formatted must also be made here.
            string secretKey = password + this.MerchantId + "SALE" + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + name[0] + account.AccountNumber;
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            byte[] bytes = encoding.GetBytes(secretKey);
            byte[] hash = md5CSP.ComputeHash(bytes);
            // ByteArrayToString gives 32 uppercase hex characters for the 16-byte hash.
            string hash_string = ByteArrayToString(hash);

            data = data + "&TAMPER_PROOF_SEAL=" + HttpUtility.UrlEncode(hash_string);

            // Every value was URL-encoded, so the body is plain ASCII text. ContentLength is set
            // from this byte count, which must equal the bytes written below.
            byte[] while_saveArray = encoding.GetBytes(data);

            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.ContentLength = while_saveArray.Length;

            Stream PostData = req.GetRequestStream();
            PostData.Write(while_saveArray, 0, while_saveArray.Length);
            PostData.Close();


            string bpResponse = "";
            using (HttpWebResponse webResp = (HttpWebResponse)req.GetResponse())
            {
                using (StreamReader responseStream = new StreamReader(webResp.GetResponseStream()))
                {
                    bpResponse = responseStream.ReadToEnd();
                }
            }

            //for response, we just want to return status to javascript at end of the transaction so the thank you page will change. 
            //I don't believe we are using the response string for anything when we return from this function. So just do our query string trick

            NameValueCollection q = HttpUtility.ParseQueryString("?" + bpResponse);

            // Only a STATUS of exactly "1" is a success. A missing STATUS gives null and a
            // decline.
            status.Success = q["STATUS"] == "1";

            if (status.Success)
            {
                status.Status = "APPROVED";
            }
            else
            {
                status.Status = "DECLINED";
            }
            status.AuthCode = q.Get("AUTH_CODE");
            status.TransID = q.Get("TRANS_ID");
            status.Notes = q.Get("MESSAGE");

            // Convert.ToBoolean returns false for a missing item. Rebilling therefore runs only
            // when the request sets UseGatewayRecurring and the sale succeeded.
            bool recurring = System.Convert.ToBoolean(HttpContext.Current.Items["UseGatewayRecurring"]);
            if (status.Success & recurring)
            {
                decimal recurringAmount = 0;
                // Each recurring line gets its own AUTH request, and non-recurring lines are
                // skipped.
                foreach (IProduct item in ShoppingCart)
                {
                    decimal quantity = item.Quantity;
                    if (item.Recurring)
                    {
                        IRecurringProduct recurringItem = item as IRecurringProduct;
                        // recurringAmount is this line's total, not the cart total: price 9.99
                        // with quantity 3 gives 29.97, which is sent as REB_AMOUNT.
                        recurringAmount = item.Price * quantity;
                        string sku = item.ProductSKU;



                        data = "";
                        data = "ACCOUNT_ID=" + HttpUtility.UrlEncode(this.MerchantId);
                        data = data + "&TRANS_TYPE=AUTH";
                        data = data + "&MODE=" + HttpUtility.UrlEncode(mode);
                        // The rebill setup sends an AMOUNT of 0.00. The amount for each cycle is
                        // REB_AMOUNT.
                        data = data + "&AMOUNT=" + HttpUtility.UrlEncode("0.00");
                        // name[0] and tmpLname carry over from the sale. A one-word name therefore
                        // gives an empty NAME2 here, unlike the sale, where NAME2 repeated the
                        // first word.
                        data = data + "&NAME1=" + HttpUtility.UrlEncode(name[0].TrimEnd());
                        data = data + "&NAME2=" + HttpUtility.UrlEncode(tmpLname.TrimEnd());
                        data = data + "&ADDR1=" + HttpUtility.UrlEncode(account.CardHolderAddress);
                        data = data + "&CITY=" + HttpUtility.UrlEncode(customer.City);
                        data = data + "&STATE=" + HttpUtility.UrlEncode(customer.State);
                        data = data + "&ZIP=" + HttpUtility.UrlEncode(account.CardHolderZip);
                        data = data + "&COUNTRY=" + HttpUtility.UrlEncode(customer.Country);
                        data = data + "&PAYMENT_ACCOUNT=" + HttpUtility.UrlEncode(account.AccountNumber);
                        data = data + "&CARD_EXPIRE=" + HttpUtility.UrlEncode(account.ExpireDate);
                        data = data + "&CARD_CVV2=" + HttpUtility.UrlEncode(account.CVV2);
                        data = data + "&DO_REBILL=" + HttpUtility.UrlEncode("1");
                        string rebillInterval = recurringItem.SubscriptionInterval;
                        string rebillCycles = "";
                        // DateTime.Now is local server time, so the rebill dates follow the
                        // server's clock and time zone.
                        DateTime firstDate = DateTime.Now;
                        string firstDateString = DateTime.Now.ToString("yyyy-MM-dd");
                        // Only Weekly, Monthly and Yearly set an expression and move the first
                        // rebill date one period ahead. Any other value, null included, leaves
                        // REB_EXPR empty and REB_FIRST_DATE at today. AddMonths clamps to the
                        // month's length, so a Monthly order on the 31st before a 30-day month
                        // first rebills on the 30th.
                        switch (rebillInterval)
                        {
                            case "Weekly":
                                rebillCycles = "1 WEEK";
                                firstDateString = firstDate.AddDays(7).ToString("yyyy-MM-dd");
                                break;
                            case "Monthly":
                                rebillCycles = "1 MONTH";
                                firstDateString = firstDate.AddMonths(1).ToString("yyyy-MM-dd");
                                break;
                            case "Yearly":
                                rebillCycles = "1 YEAR";
                                firstDateString = firstDate.AddYears(1).ToString("yyyy-MM-dd");
                                break;

                        }
                        data = data + "&REB_FIRST_DATE=" + HttpUtility.UrlEncode(firstDateString);
                        data = data + "&REB_EXPR=" + HttpUtility.UrlEncode(rebillCycles);

                        // A count of 9999 leaves REB_CYCLES out of the request. Any other count,
                        // 12 for example, is sent as REB_CYCLES=12.
                        int iRebillOccur = System.Convert.ToInt32(recurringItem.RecurringOccurances);
                        if (iRebillOccur != 9999)
                        {
                            data = data + "&REB_CYCLES=" + HttpUtility.UrlEncode(iRebillOccur.ToString());
                        }


                        data = data + "&REB_AMOUNT=" + HttpUtility.UrlEncode(recurringAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));


                        //create TAMPER_PROOF_SEAL
                        secretKey = password + this.MerchantId + "AUTH" + "0.00" + name[0] + account.AccountNumber;
                        MD5CryptoServiceProvider recur_md5CSP = new MD5CryptoServiceProvider();
                        encoding = new System.Text.ASCIIEncoding();
                        bytes = encoding.GetBytes(secretKey);
                        hash = recur_md5CSP.ComputeHash(bytes);
                        hash_string = ByteArrayToString(hash);

                        data = data + "&TAMPER_PROOF_SEAL=" + HttpUtility.UrlEncode(hash_string);

                        while_saveArray = encoding.GetBytes(data);

                        // A new HttpWebRequest is created for each line, because a web request can
                        // be sent only once.
                        req = (HttpWebRequest)WebRequest.Create(new Uri(this.PaymentUrl));
                        req.AllowAutoRedirect = false;
                        req.Method = "POST";
                        req.ContentType = "application/x-www-form-urlencoded";
                        req.ContentLength = while_saveArray.Length;

                        PostData = req.GetRequestStream();
                        PostData.Write(while_saveArray, 0, while_saveArray.Length);
                        PostData.Close();

                        bpResponse = "";
                        using (HttpWebResponse webResp = (HttpWebResponse)req.GetResponse())
                        {
                            using (StreamReader responseStream = new StreamReader(webResp.GetResponseStream()))
                            {
                                bpResponse = responseStream.ReadToEnd();
                            }
                        }

                        // The sale above was charged: a refused rebill stays in its notes, and no later rebill hides it.
                        NameValueCollection rebill = HttpUtility.ParseQueryString("?" + bpResponse);
                        if (rebill["STATUS"] != "1")
                        {
                            // Notes is replaced only on a refusal, and Success stays true. When
                            // two lines are refused, the later message is the one returned.
                            status.Notes = rebill.Get("MESSAGE");
                        }
                    }
                }
            }


            return status;
        }

        /// <summary>
        /// Returning true only for SslPolicyErrors.None accepts exactly the certificates that pass
        /// the default chain and name checks.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }


        /// <summary>
        /// Each byte becomes two uppercase hex digits, with 10 giving "0A".
        /// </summary>
        private string ByteArrayToString(byte[] arrInput)
        {
            int i;
            StringBuilder sOutput = new StringBuilder(arrInput.Length);
            for (i = 0; i < arrInput.Length; i++)
            {
                sOutput.Append(arrInput[i].ToString("X2"));
            }
            return sOutput.ToString();
        }


        /// <summary>
        /// Hashes the bytes of Encoding.Default, which depend on the runtime and system settings.
        /// The hash is written as lowercase hex, with a leading zero added to bytes under 16, and
        /// the catch rethrows the exception unchanged.
        /// </summary>
        private string MD5(string password)
        {
            byte[] b = System.Text.Encoding.Default.GetBytes(password);
            try
            {
                MD5CryptoServiceProvider oMd5 = new MD5CryptoServiceProvider();
                byte[] hash = oMd5.ComputeHash(b);
                string output = "";
                foreach (byte x in hash)
                {
                    if (x < 16)
                        output += "0" + x.ToString("x");
                    else
                        output += x.ToString("x");
                }
                return output;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes, two per char, and writes uppercase hex. For the
        /// same text, the result therefore differs from the MD5 method above.
        /// </summary>
        private string GetMd5Sum(string str)
        {
            // First we need to convert the string into bytes, which
            // means using a text encoder.
            Encoder enc = System.Text.Encoding.Unicode.GetEncoder();

            // Create a buffer large enough to hold the string
            byte[] unicodeText = new byte[str.Length * 2];
            enc.GetBytes(str.ToCharArray(), 0, str.Length, unicodeText, 0, true);

            // Now that we have a byte array we can ask the CSP to hash it
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(unicodeText);

            // Build the final string by converting each byte
            // into hex and appending it to a StringBuilder
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("X2"));
            }

            // And return it
            return sb.ToString();
        }
    }
}
