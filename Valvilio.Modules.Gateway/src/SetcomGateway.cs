/*
 * Sends the shopper to Setcom's hosted card page and reads the result when Setcom sends them back.
 * HostedRedirect replaces the current page output with an HTML form holding the terminal number,
 * check number, a random reference and the cart total. The browser submits that form to Setcom on
 * load, and the response then ends. HandleHostedReturn runs on the return page in a later request
 * and builds a PaymentStatus only from the authnumber and ordernumber query-string values.
 * CreateSetcomHash turns a string into an uppercase hex MD5 digest.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the Setcom payment system
    /// </summary>
    internal sealed class SetcomGateway : ValvilioHostedGateway
    {
        /// <summary>
        /// Returns the gateway name for this Zenvaza
        /// </summary>
        public override string Name
        {
            get
            {
                return "Setcom";
            }
        }

        /// <summary>
        /// Returns a url used for the hosted installations
        /// </summary>
        private string HostedRedirectUrl
        {
            get
            {
                // Setcom has a single hosted URL, so TestMode is not consulted here.
                return "https://secure.setcom.co.za/creditcard2.cfm";
            }
        }

        /// <summary>
        /// Overrides HandleHostedReturn() to determine if the transaction was
        /// successful or not after being posted from the hosted payment gateway
        /// </summary>
        /// <returns></returns>
        public override PaymentStatus HandleHostedReturn()
        {
            /* This method is designed to be used with the return page
               that you use in the Setcom login area. Optional variables
               you can set in the login area and we can handle are as follows:
                status -  can be set to yes or no (we have no way of interpreting this)
                authnumber - alpha numerical value for 'authentication number'(hash field is needed)
                date - YYYYMMDD (do not include hash in return)
                time - HHMMSS (do not include hash in return)
                ordernumber - your unique order number for transaction (hash field is need)
                p1 - use this for custom value
                p2 - use this for custom value
                p3 - use this for custom value
            */

            //setup local variables to be used in the transaction
            PaymentStatus status = new PaymentStatus();

            //retrieve the bits of data from the query string
            string authnumber = HttpContext.Current.Request.QueryString["authnumber"];
            // Both values are read from the query string, so the return page must be reached with
            // these names in the URL; a missing key reads as null.
            string ordernumber = HttpContext.Current.Request.QueryString["ordernumber"];

            //setup the return value for success based on the authnumber being a value
            status.Success = (authnumber != null && authnumber.Length > 1);

            //check for success and fill in the status accordingly
            if (status.Success)
            {
                // Approval rests only on authnumber having at least two characters; a null, empty
                // or one-character value takes the declined branch.
                status.AuthCode = authnumber;
                status.Success = true;
                status.Status = "APPROVED".ToUpper();
                status.Notes = "Payment Processed Succesfully.";

                // TransID is set only when ordernumber is present, and then it is set to the
                // authnumber value; otherwise it keeps whatever a new PaymentStatus starts with.
                if (!string.IsNullOrEmpty(ordernumber))
                {
                    status.TransID = HttpContext.Current.Request.QueryString["authnumber"];
                }
            }
            else
            {
                // A decline always gets the same fixed values: TransID 0, AuthCode Declined and a
                // retry message.
                status.Status = "DECLINED".ToUpper();
                status.TransID = "0";
                status.AuthCode = "Declined";
                status.Notes = "Transaction Declined, Please Try Again.";
            }

            //return the status result
            return status;
        }

        /// <summary>
        /// Overrides HostedRedirect() to post the user to the Setcom servers for
        /// payment processing as a hosted transaction
        /// </summary>
        public override void HostedRedirect(ICustomer customer)
        {
            //setup local variables to satisfy the security considerations of
            //Setcom.  Their system requires an unique reference number to
            // secure the transactions and authorize them to be process correctly.
            // So we create a random number to create a basically unique
            // reference for their gateway.
            Random rnd = new Random();
            // A fresh Random supplies the reference, so it is a non-negative int that has no link
            // to the cart's order ID.
            int random = rnd.Next();

            //Setup variables 
            string terminalNumber = this.MerchantId; //required to recieve transactions
            string checkNumber = this.MerchantKey;  //required to recieve transactions
            string reference = random.ToString();   //required Transcation Reference #
            // The format always gives exactly two decimals, so a total of 12.5 is posted as 12.50.
            string amount = ShoppingCart.Total.ToString("0.00"); // required amount 
            string hash = CreateSetcomHash(terminalNumber + checkNumber + reference + amount + GatewayKey);

            //after all information is calculated we can redirect the user.
            //this is based upon the form element expectations as
            //provided by Setcom
            string hostedUrl = HostedRedirectUrl;

            // Clear discards anything the page has already buffered, so the browser receives only
            // this auto-submitting form.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<html><head>");
            HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
            HttpContext.Current.Response.Write("<form action='" + hostedUrl + "' name='form1' method='post'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='CO_ID' value='" + terminalNumber + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='OUTLET' value='" + checkNumber + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='Reference' value='" + reference + "'>");
            HttpContext.Current.Response.Write("<input type='hidden' name='CC_Amount' value='" + amount + "'>");
            HttpContext.Current.Response.Write("</form>");
            HttpContext.Current.Response.Write("</body></html>");
            // Response.End stops the request here, so code placed after a call to HostedRedirect
            // does not run in this request.
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// Creates the Setcom hash value used to secure the transaction
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string CreateSetcomHash(string input)
        {
            // Get Md5 service provider object
            MD5 md5 = MD5.Create();

            /* Convert the input string to a bytearray and compute the 
            hash.  */
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input));

            /* Parse through the array create a hex string from the array
            and return the string for validation */
            StringBuilder eventText = new StringBuilder();
            // Each of the 16 digest bytes becomes two uppercase hex digits through X2, giving a
            // 32-character string; a byte of 10 becomes 0A.
            for (int i = 0; i < data.Length; i++)
            {
                eventText.Append(data[i].ToString("X2"));
            }

            //return the hex to validate
            return eventText.ToString();

        }
    }
}
