/*
 * Charges a card through SkipJack's form-post interface and, after an approval, can also register
 * recurring payments. Process builds an ampersand-joined name=value body from merchant, customer,
 * card and cart data. It posts the body to the PaymentUrl that each subclass supplies and scans
 * the raw reply text for the approval flag and the auth code. When the request's
 * UseGatewayRecurring item is true, ProcessRecurring posts one extra request to RecurringUrl for
 * each recurring cart item. Both posts go through ValvilioWebClient, and both use TestMode to
 * choose their hosts.
 */
using System;
using System.Text;
using System.Web;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway
{
    /// <summary>
    /// Implements the SkipJack payment system
    /// </summary>
    abstract internal class SkipJackGatewayBase : ValvilioDirectGateway
    {
        /// <summary>
        /// Defines the abstract Url for both variants of the SkipJack implementation's Payment URLs
        /// </summary>
        protected abstract string PaymentUrl
        {
            // Each subclass returns its own Authorize endpoint; Process reads it once per charge.
            get;
        }

        /// <summary>
        /// Defines the Recurring URL as the RecurringUrl property for all variants of the SkipJack implementation
        /// </summary>
        protected String RecurringUrl
        {
            get
            {
                // Every subclass registers recurring payments on this one pair of hosts, and
                // TestMode picks between them.
                if (this.TestMode)
                {
                    return "https://developer.skipjackic.com/scripts/evolvcc.dll?SJAPI_RecurringPaymentAdd";
                }
                else
                {
                    return "https://www.skipjackic.com/scripts/evolvcc.dll?SJAPI_RecurringPaymentAdd";
                }
            }
        }

        /// <summary>
        /// Overrides Process() to submit a request to SkipJack for payment
        /// </summary>
        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            PaymentStatus status = new PaymentStatus();
            string response;

            Random rnd = new Random();

            // skipJack requires the & to be seperated
            string seperator = "&";

            // keep track of the entire request we're making to SkipJack
            StringBuilder requestStringBuilder = new StringBuilder();

            // Customer text fields pass through UrlEncode, so a space becomes + and an ampersand
            // becomes %26, and neither can split the name=value pairs.
            requestStringBuilder.Append("SerialNumber=" + MerchantId + seperator);
            requestStringBuilder.Append("developerserialnumber=" + MerchantKey + seperator);
            requestStringBuilder.Append("sjname=" + HttpUtility.UrlEncode(account.NameOnAccount) + seperator);
            requestStringBuilder.Append("streetaddress=" + HttpUtility.UrlEncode(account.CardHolderAddress) + seperator);
            requestStringBuilder.Append("city=" + HttpUtility.UrlEncode(customer.City) + seperator);
            requestStringBuilder.Append("state=" + HttpUtility.UrlEncode(account.CardHolderState) + seperator);
            requestStringBuilder.Append("zipcode=" + HttpUtility.UrlEncode(account.CardHolderZip) + seperator);
            requestStringBuilder.Append("shiptophone=" + HttpUtility.UrlEncode(customer.HomePhone) + seperator);
            requestStringBuilder.Append("email=" + HttpUtility.UrlEncode(customer.Email) + seperator);

            // create a random seed number to use as the order number for the transaction
            int rndOrderNumber = rnd.Next();

            // The same random number is returned as TransID on approval, which ties the stored
            // transaction to this request.
            requestStringBuilder.Append("ordernumber=" + rndOrderNumber.ToString() + seperator);
            // A fixed one-line order string is sent whatever the cart holds; the amount charged
            // comes only from transactionamount.
            requestStringBuilder.Append("orderstring=1~Online Store Order~0.00~0~N~||" + seperator);
            // The f2 format gives two decimals, so a total of 12.5 is sent as 12.50.
            requestStringBuilder.Append("transactionamount=" + string.Format("{0:f2}", ShoppingCart.Total) + seperator);
            requestStringBuilder.Append("accountnumber=" + account.AccountNumber + seperator);
            // ExpireDate needs at least four characters: the first two become the month and the
            // next two the year, and a shorter value throws before anything is sent.
            requestStringBuilder.Append("month=" + account.ExpireDate.Substring(0, 2) + seperator);
            requestStringBuilder.Append("year=" + account.ExpireDate.Substring(2, 2) + seperator);
            // cvv2 is appended last with no separator after it, so the body does not end with an
            // ampersand.
            requestStringBuilder.Append("cvv2=" + account.CVV2);


            //send the request to SkipJack and get the Valvilio processing back
            ValvilioWebClient request = new ValvilioWebClient();
            // The client is disposed when the using block ends, after Post has returned the whole
            // reply as text.
            request.ContentType = "application/x-www-form-urlencoded";
            using (request)
            {
                response = request.Post(PaymentUrl, requestStringBuilder.ToString());
            }


            //setup offset and found possitions in the response
            int offset;
            string found;

            // seek the response to see if our transaction was successful
            offset = response.IndexOf("szIsApproved");

            // skipJack will respond with a value in the page for szIsApproved, either a 0 for not approved or a 1 for approved
            found = response.Substring(offset + 13, 1);

            //conver the skip jack reply to a processing status value
            status.Success = (found == "1");
            // found is the one character 13 places past the start of szIsApproved, which skips the
            // 12-character name plus one more character; only an exact 1 there counts as approved.
            if (status.Success)
            {
                status.Status = "Approved";
                // TransID is the random order number that was sent in the request, not a value
                // read from SkipJack's reply.
                status.TransID = rndOrderNumber.ToString();
                status.Notes = "Your transaction has been approved";

                // process and retrieve the 6 digit auth code found in the response
                offset = response.IndexOf("AUTHCODE");
                // AUTHCODE is 8 characters long, so offset + 9 skips the name and one following
                // character, and the next 6 characters become AuthCode.
                status.AuthCode = response.Substring(offset + 9, 6);

                //check for recurring setting to determine if we are supposed to handle this processing in a recurring manner
                if (Convert.ToBoolean(HttpContext.Current.Items["UseGatewayRecurring"]))
                {
                    // Recurring setup runs only after an approved charge, and only when
                    // HttpContext.Current.Items holds a value that converts to true; a missing
                    // item converts to false. The returned status describes the first charge
                    // alone.
                    ProcessRecurring(customer, account);
                }
            }
            else
            {
                // A decline returns a fixed message and leaves TransID and AuthCode unset.
                status.Status = "Declined";
                status.Notes = "Please check your credit card information and try again.";
            }

            return status;
        }

        /// <summary>
        /// Looks at the items in the order to determine if they are recurring, and if so, sets the message up for communication with SkipJack
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="account"></param>
        private void ProcessRecurring(ICustomer customer, IAccount account)
        {
            // cost is recalculated for each recurring item as Price times Quantity.
            decimal cost;
            string seperator = "&";

            // look at each item in the order
            foreach (IProduct prd in ShoppingCart)
            {
                // pull the quantity
                decimal qty = prd.Quantity;

                // is the item in the cart recurring?
                if (prd.Recurring)
                {
                    // we have a recurring status
                    IRecurringProduct rItem = prd as IRecurringProduct;

                    // get the total (# of items * price)
                    cost = prd.Price * qty;

                    // setup skipjack info
                    string itemno = prd.ProductSKU;
                    StringBuilder requestStringBuilder = null;
                    // Each recurring item gets its own request body and its own post, so one cart
                    // can register several schedules.
                    requestStringBuilder = new StringBuilder();

                    // create a new request
                    requestStringBuilder.Append("szSerialNumber=" + MerchantId + seperator);

                    // The developer serial number is sent only in test mode; live registrations
                    // carry szSerialNumber alone.
                    if (this.TestMode)
                    {
                        requestStringBuilder.Append("szDeveloperSerialNumber=" + MerchantKey + seperator);
                    }

                    requestStringBuilder.Append("rtName=" + HttpUtility.UrlEncode(account.NameOnAccount) + seperator);
                    requestStringBuilder.Append("rtAddress1=" + HttpUtility.UrlEncode(account.CardHolderAddress) + seperator);
                    requestStringBuilder.Append("rtCity=" + HttpUtility.UrlEncode(customer.City) + seperator);
                    requestStringBuilder.Append("rtState=" + HttpUtility.UrlEncode(account.CardHolderState) + seperator);
                    requestStringBuilder.Append("rtPostalCode=" + HttpUtility.UrlEncode(account.CardHolderZip) + seperator);
                    requestStringBuilder.Append("rtPhone=" + HttpUtility.UrlEncode(customer.HomePhone) + seperator);
                    requestStringBuilder.Append("rtEmail=" + HttpUtility.UrlEncode(customer.Email) + seperator);

                    // create a transaction number
                    Random rnd = new Random();
                    // Each item gets a new random order number, separate from the one that Process
                    // sent.
                    int ordnum = rnd.Next();

                    requestStringBuilder.Append("rtOrderNumber=" + ordnum.ToString() + seperator);
                    // rtAmount is the line total, so a price of 9.99 with a quantity of 3 sends
                    // 29.97.
                    requestStringBuilder.Append("rtAmount=" + cost.ToString() + seperator);
                    requestStringBuilder.Append("rtAccountNumber=" + account.AccountNumber + seperator);
                    requestStringBuilder.Append("rtExpMonth=" + account.ExpireDate.Substring(0, 2) + seperator);
                    // The two-digit year from ExpireDate is prefixed with 20, so a stored XY is
                    // sent as 20XY.
                    requestStringBuilder.Append("rtExpYear=20" + account.ExpireDate.Substring(2, 2) + seperator);
                    requestStringBuilder.Append("rtItemNumber=" + itemno + seperator);
                    requestStringBuilder.Append("rtItemDescription=" + prd.ProductName + seperator);

                    // SubscriptionInterval selects the frequency code and the first date in the
                    // switch below; RecurringOccurances is converted to int, and a value of 9999
                    // is replaced there by a fixed count for each frequency.
                    string freqVal = rItem.SubscriptionInterval;
                    int numVal = Convert.ToInt32(rItem.RecurringOccurances);
                    string val = "";

                    // get date to start changing initial invoice to the recurring invoice
                    DateTime d = DateTime.Now;
                    // dt starts as today and stays today, with val left empty, when the interval
                    // matches none of the cases.
                    string dt = DateTime.Now.ToString("yyyy-MM-dd");

                    // pick the frequency code and starting date for the subscription interval
                    switch (freqVal)
                    {
                        // Each case sets the frequency code, puts the first recurring date one
                        // interval after today and turns 9999 into a fixed count: 160 weekly, 90
                        // every two weeks, 40 monthly, 30 every two months, 20 quarterly, 10
                        // semiannual and 4 yearly.
                        case "Weekly":
                            val = "0";
                            dt = d.AddDays(7).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 160;
                            }
                            break;
                        case "2Weeks":
                            val = "1";
                            dt = d.AddDays(14).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 90;
                            }
                            break;
                        // Example: Monthly with 9999 sends rtFrequency=3, a starting date one
                        // month from today and rtTotalTransactions=40.
                        case "Monthly":
                            val = "3";
                            dt = d.AddMonths(1).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 40;
                            }
                            break;
                        case "2Months":
                            val = "5";
                            dt = d.AddMonths(2).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 30;
                            }
                            break;
                        case "Quarterly":
                            val = "6";
                            dt = d.AddMonths(3).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 20;
                            }
                            break;
                        case "Semiannual":
                            val = "7";
                            dt = d.AddMonths(6).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 10;
                            }
                            break;
                        case "Yearly":
                            val = "8";
                            dt = d.AddYears(1).ToString("yyyy-MM-dd");

                            if (numVal == 9999)
                            {
                                numVal = 4;
                            }
                            break;
                    }

                    requestStringBuilder.Append("rtStartingDate=" + dt + seperator);
                    requestStringBuilder.Append("rtFrequency=" + val + seperator);
                    // rtTotalTransactions is the last field and has no separator after it.
                    requestStringBuilder.Append("rtTotalTransactions=" + numVal);

                    //submit the request to skipjack
                    ValvilioWebClient request = new ValvilioWebClient();
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (request)
                    {
                        // The reply to this post is not read, so the status that Process returns
                        // is the same whatever SkipJack answers here.
                        request.Post(RecurringUrl, requestStringBuilder.ToString());
                    }
                }
            }
        }

    }
}
