/*
 * Charges a shopping cart through the Authorize.Net AIM interface. When the request turns gateway
 * recurring on, it also creates an ARB subscription for each recurring item. Process first decides
 * what to charge now: the whole cart when the account has no recurring date, otherwise the cart
 * total less the recurring items, or nothing if the cart holds only recurring items. If
 * UseGatewayRecurring is true and that step succeeded, it walks the recurring items, derives each
 * start date from the item's setup mode, charges or schedules any trial, creates the subscription
 * through ARBManager, and stores the ISubscription list in
 * HttpContext.Current.Items["SubStatusList"]. ProcessTransaction builds the AIM form post, or
 * charges a stored CIM profile when both the customer and the account carry profile IDs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.ARB;
using Valvilio.Modules.Gateway.Auth;
using Valvilio.Modules.Gateway.AuthCIM;

namespace Valvilio.Modules.Gateway
{
    using System;

    /// <summary>
    /// A direct gateway: card or bank data is posted from the server, and each result comes back as
    /// a PaymentStatus.
    /// </summary>
    internal sealed class AuthorizeNetAIMGateway : ValvilioDirectGateway
    {
        public override string Name
        {
            get { return "Authorize.Net AIM"; }
        }

        /// <summary>
        /// Read per request from HttpContext.Current.Items. A missing item converts to false, so no
        /// subscriptions are created unless something set the flag earlier in the same request.
        /// </summary>
        public bool UseGatewayRecurring
        {
            get
            {
                return (System.Convert.ToBoolean(HttpContext.Current.Items["UseGatewayRecurring"]));
            }
        }

        /// <summary>
        /// TestMode selects the sandbox endpoint. Every AIM post made by ProcessTransaction goes
        /// here.
        /// </summary>
        private string PaymentUrl
        {
            get
            {
                if (TestMode)
                {
                    return "https://test.authorize.net/gateway/transact.dll";
                }
                else
                {
                    return "https://secure2.authorize.net/gateway/transact.dll";
                }
            }
        }

        /// <summary>
        /// The returned status comes from the last gateway call made: the up-front charge, or in
        /// recurring mode the last subscription created. Earlier subscription results appear only
        /// in SubStatusList.
        /// </summary>
        public override PaymentStatus Process(ICustomer customer, IAccount account)
        {
            var arbManager = new ARBManager(MerchantId, MerchantKey, TestMode);
            PaymentStatus status = null;
            var handling = ShoppingCart.HandlingTotal;

            //freight should be shipping cost per Quanity. Ie, we don't want to ask for shipping cost of 100 if we only have quantity order of 1. 
            var shipping = ShoppingCart.ShippingTotal;
            decimal qty = ShoppingCart.QuantityTotal;
            decimal freight = 0;
            if (shipping > 0)
            {
                freight = shipping / qty; //qty will omver be zero
            }

            // A null or "0" RecurringDate means the order has no recurring schedule, so the full
            // cart total is charged once.
            if (account.RecurringDate == null || account.RecurringDate == "0")
            {
                status = this.ProcessTransaction(customer, account, ShoppingCart.Total);
            }
            else
            {
                // Sets the flag when any non-recurring item exists and sums RecurringPrice ×
                // Quantity over the recurring items. For example, a cart total of 50 with one
                // recurring item at 10 × 2 charges 30 now.
                bool hasOneTimeProducts = false;
                decimal oneTimeProductsCosts = 0;
                //Process all the one time products
                foreach (IProduct item in ShoppingCart)
                {
                    if (!item.Recurring)
                    {
                        hasOneTimeProducts = true;
                    }
                    else
                    {
                        IRecurringProduct recurringItem = item as IRecurringProduct;
                        oneTimeProductsCosts = oneTimeProductsCosts + (recurringItem.RecurringPrice * item.Quantity);
                    }
                }
                if (hasOneTimeProducts)
                {
                    status = this.ProcessTransaction(customer, account, ShoppingCart.Total - oneTimeProductsCosts);
                }
                else
                {
                    // When the cart holds only recurring items, nothing is charged up front. This
                    // synthetic success lets the subscription loop below run.
                    status = new PaymentStatus();
                    status.Success = true;
                    
                }
            }

            // Without gateway recurring, the up-front result is final and no subscriptions are
            // created.
            if (!this.UseGatewayRecurring)
            { //This can no longer be done at start of function because if make single transaction with CIM Profiles, we need more information returned, such as transaction ID
                return status;
            }


            // Subscriptions are created only after the up-front charge, or the synthetic success,
            // succeeded.
            if (status.Success && ShoppingCart.IsRecurring)
            {
                //process all recurring products.
                decimal amount = 0;
                // Defaults to now and is kept for StartNow, for the default case and for
                // StartXDays. It is recorded as each subscription's start in statusList.
                DateTime recurringStartDate = DateTime.Now;
                List<ISubscription> statusList = new List<ISubscription>();
                foreach (IProduct item in ShoppingCart)
                {
                    if (item.Recurring)
                    {
                        IRecurringProduct recurringProduct = item as IRecurringProduct;
                        // Stays empty for StartNow and for unknown setup modes, so ARB receives an
                        // empty start date in those cases.
                        String recurringStartDateString = String.Empty;
                        decimal quantity = item.Quantity;
                        amount = recurringProduct.RecurringPrice * quantity;
                        String startDate = recurringProduct.RecurStartDateSetup;


                        // Unknown RecurStartDateSetup values fall into the default branch and
                        // behave like StartNow.
                        switch (startDate)
                        {


                            case "StartNow":
                            default:
                                recurringStartDate = DateTime.Now;
                                break;
                            case "StartXDays":
                                // RecurringStartDate holds a number of business days here. Only
                                // the string sent to ARB moves forward; recurringStartDate keeps
                                // the current time.
                                DateTime theResult = ValvilioSubscription.AddBusinessDays(System.DateTime.Now, Convert.ToInt32(recurringProduct.RecurringStartDate));
                                recurringStartDateString = theResult.ToString("yyyy-MM-dd");
                                break;
                            case "PreDefined":


                                //RecurringStartDate = MM/DD
                                if (recurringProduct.RecurringStartDate.Length < 2) break;
                                // RecurringStartDate is month/day text: the month comes from
                                // characters 0–1 and the day from characters 3–4. For example,
                                // "03/15" gives month "03" and day "15".
                                string monthText = recurringProduct.RecurringStartDate.Substring(0, 2);
                                string dayText = recurringProduct.RecurringStartDate.Substring(3, 2);
                                // A month of "00" means only a day of month was configured.
                                // CalcRecurStartDate resolves it to that day's next occurrence.
                                if (monthText == "00") //no month specified, only date
                                {
                                    recurringStartDate = CalcRecurStartDate(dayText);
                                    recurringStartDateString = recurringStartDate.ToString("yyyy-MM-dd");
                                    break;


                                }
                                
                                //34278 add year
                                int recurStartYear = DateTime.Now.Year;
                                // If the current month is already past the configured month, the
                                // start rolls into next year. For example, running in October with
                                // "03/15" picks next March. A RecurStartYear session value
                                // overrides either choice.
                                if (DateTime.Now.Month > Convert.ToInt32(monthText))
                                {
                                    recurStartYear = DateTime.Now.Year + 1;
                                }
                                if (System.Web.HttpContext.Current.Session["RecurStartYear"] != null)
                                {
                                    recurStartYear = Convert.ToInt32(System.Web.HttpContext.Current.Session["RecurStartYear"]);
                                }
                                // The year is joined by a hyphen to the raw month/day text. This
                                // string goes to ARB as is, and it is parsed separately with
                                // Convert.ToDateTime, which adds the current time of day.
                                recurringStartDateString = recurStartYear + "-" + recurringProduct.RecurringStartDate;
                                DateTime dtTemp = Convert.ToDateTime(recurringStartDateString);
                                recurringStartDate = dtTemp.Add(DateTime.Now.TimeOfDay);
                                break;
                            case "AnniversaryDate":
                                // The string uses the default DateTime.ToString format rather than
                                // yyyy-MM-dd.
                                recurringStartDateString = customer.AnniversaryDate.ToString();
                                recurringStartDate = customer.AnniversaryDate;
                                break;
                            case "PromptUser":
                                // For PromptUser, account.RecurringDate holds the day of month the
                                // buyer chose.
                                recurringStartDate = CalcRecurStartDate(account.RecurringDate);
                                recurringStartDateString = recurringStartDate.ToString("yyyy-MM-dd");
                                break;
                        }

                        // "None" is what ARB receives as the trial end date when the product has
                        // no trial.
                        string trialEndDate = "None";
                        if (recurringProduct.EnableTrial)
                        {
                            // A single trial occurrence is charged at once through AIM, and the
                            // whole process stops on failure. Longer trials become a separate ARB
                            // subscription whose status is then overwritten by the main
                            // subscription call.
                            if (recurringProduct.TrialOccurences == "1")
                            {
                                //for authorize.net option, we'll just do a transaction now and start subscription at next interval.
                                status = this.ProcessTransaction(customer, account, recurringProduct.TrialAmount);
                                if (!status.Success)
                                {
                                    return status;
                                }
                            }
                            else
                            {
                                status = arbManager.ProcessARB(account, customer, recurringProduct, recurringProduct.TrialAmount.ToString(), true, recurringProduct.TrialInterval, System.Convert.ToInt32(recurringProduct.TrialOccurences), recurringStartDateString, trialEndDate);
                            }
                            // Derived from the trial interval, occurrence count, start string and
                            // setup mode. It is passed to the main subscription as its trial end
                            // date.
                            trialEndDate = CalcTrialEndDate(recurringProduct.TrialInterval, Convert.ToInt32(recurringProduct.TrialOccurences), recurringStartDateString, recurringProduct.RecurStartDateSetup);
                        }

                        //Recurring Product == Subscription so we should save status of this using our new subscription table.
                        status = arbManager.ProcessARB(account, customer, recurringProduct, amount.ToString(), true, recurringProduct.SubscriptionInterval, recurringProduct.RecurringOccurances, recurringStartDateString, trialEndDate); //Make sure single subscription suceeds
                                                                                                                                                                                                                                        //populate recurring status lists for notifications

                        statusList.Add(new ISubscription(status.Success, amount, recurringProduct.SubscriptionInterval, recurringProduct.RecurringOccurances, DateTime.Now, recurringStartDate, status.Status, status.AuthCode, status.TransID, status.Notes, ShoppingCart.OrderID, item.ProductID, "0"));

                    }
                }
                // Set only when the recurring branch runs. It holds one entry per recurring item,
                // including failed subscriptions.
                HttpContext.Current.Items["SubStatusList"] = statusList;
            }
            return status;

        }

        /// <summary>
        /// Returns the next moment, from now (today included), whose day of month equals
        /// selectedRecurringDate, keeping the current time of day. Empty input returns now, and
        /// non-numeric input makes Convert.ToInt32 throw.
        /// </summary>
        private DateTime CalcRecurStartDate(string selectedRecurringDate)
        {
            //RecurStartDateSetup
            string recurringStartDateString = String.Empty;
            DateTime recurringStartDate = DateTime.Now;
            if (!String.IsNullOrEmpty(selectedRecurringDate))
            {
                DateTime todaysDate = DateTime.Today;
                int rightNowDate = Convert.ToInt32(todaysDate.Day);
                int recurringSelectedDate = Convert.ToInt32(selectedRecurringDate);
                DateTime recurringStartDateTemp = DateTime.Now;
                // Steps forward a day at a time. If the selected day does not exist in the current
                // month (e.g. 31 in a 30-day month), the loop carries on into later months until
                // one has that day.
                if (recurringSelectedDate >= rightNowDate)
                {
                    while (recurringStartDateTemp.Day != recurringSelectedDate)
                    {
                        recurringStartDateTemp = recurringStartDateTemp.Add(new System.TimeSpan(1, 0, 0, 0));
                    }

                }
                else
                {
                    // When the day has already passed, this steps back to it in the current month
                    // and then adds the current month's length. For example, on the 20th of a
                    // 30-day month, choosing 5 goes back to the 5th and adds 30 days, landing on
                    // the 5th of next month.
                    while (recurringStartDateTemp.Day != recurringSelectedDate)
                    {
                        recurringStartDateTemp = recurringStartDateTemp.Subtract(new System.TimeSpan(1, 0, 0, 0));
                    }
                    int DaysInCurrentMonth = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);  //29 for leap years
                    recurringStartDateTemp = recurringStartDateTemp.Add(new System.TimeSpan(DaysInCurrentMonth, 0, 0, 0));

                }
                recurringStartDateTemp.ToString("yyyy-MM-dd");
                recurringStartDate = recurringStartDateTemp;

            }
            return recurringStartDate;
        }

        /// <summary>
        /// A one-off, non-recurring charge of the given amount.
        /// </summary>
        private PaymentStatus ProcessTransaction(ICustomer customer, IAccount account, decimal amount)
        {
            return this.ProcessTransaction(customer, account, amount, false, string.Empty, 0);
        }

        /// <summary>
        /// Builds the AIM name/value post and returns a PaymentStatus whose Status is the text
        /// "True" or "False". The recurring fields are added only when recurring is true and
        /// UseGatewayRecurring is set.
        /// </summary>
        private PaymentStatus ProcessTransaction(ICustomer customer, IAccount account, decimal amount, bool recurring, string interval, int occurances)
        {
            string strAmount = System.Convert.ToString(amount);
            NameValueCollection strPost = new NameValueCollection();
            PaymentStatus status = new PaymentStatus();

            // The delimiter "~" and encapsulation "'" fix the response shape that is parsed at the
            // end of this method.
            strPost.Add("x_delim_data", "True");
            strPost.Add("x_relay_response", "False");
            strPost.Add("x_login", this.MerchantId);
            strPost.Add("x_tran_key", this.MerchantKey);
            strPost.Add("x_delim_char", "~");
            strPost.Add("x_encap_char", "'");
            String[] name = new String[10];
            // The first space-separated token becomes the first name. The remaining non-empty
            // tokens, each followed by a space, become the last name; a single-word name is used
            // for both. For example, "A B C" gives first "A" and last "B C ".
            name = account.NameOnAccount.Split(' ');
            strPost.Add("x_first_name", name[0]);

            string tmpLname = "";
            for (int c = 1; c < name.Length; c++)
            {
                if (name[c] != "")
                    tmpLname += name[c] + " ";
            }
            if (tmpLname == "")
            {
                strPost.Add("x_last_name", name[0]);
            }
            else
            {
                strPost.Add("x_last_name", tmpLname);
            }

            strPost.Add("x_cust_id", customer.CustomerID.ToString());
            strPost.Add("x_company", customer.CompanyName);
            strPost.Add("x_email", customer.Email);
            strPost.Add("x_address", account.CardHolderAddress);
            strPost.Add("x_city", customer.City);
            strPost.Add("x_state", customer.State);
            strPost.Add("x_zip", account.CardHolderZip);
            strPost.Add("x_country", account.CardHolderCountryText);
            strPost.Add("x_phone", customer.WorkPhone);
            // Uses the cart's OrderID when it is positive, else account.InvoiceNo, else empty. The
            // same value is passed to the CIM charge.
            string invoiceNo = ShoppingCart.OrderID > 0 ? ShoppingCart.OrderID.ToString() : !string.IsNullOrEmpty(account.InvoiceNo) ? account.InvoiceNo : string.Empty;
            strPost.Add("x_invoice_num", invoiceNo);
            // Truncated to 254 characters before being sent.
            strPost.Add("x_description", StringTool.Truncate(ShoppingCart.Summary, 254));
            strPost.Add("x_ship_to_first_name", customer.FirstName);
            strPost.Add("x_ship_to_last_name", customer.LastName);
            strPost.Add("x_ship_to_address", customer.Address1);
            strPost.Add("x_ship_to_city", customer.City);
            strPost.Add("x_ship_to_state", customer.State);
            strPost.Add("x_ship_to_zip", customer.Zip);
            strPost.Add("x_ship_to_country", customer.CountryText);
            // A PaymentType other than these three adds no x_method or account fields.
            switch (account.PaymentType)
            {
                case "CreditCard":
                    strPost.Add("x_method", "CC");
                    strPost.Add("x_card_num", account.AccountNumber);
                    strPost.Add("x_card_code", account.CVV2);
                    strPost.Add("x_exp_date", account.ExpireDate);
                    break;
                case "Checking":
                    strPost.Add("x_method", "ECHECK");
                    strPost.Add("x_bank_acct_type", "CHECKING");
                    strPost.Add("x_echeck_type", "WEB");
                    strPost.Add("x_bank_aba_code", account.ACHRoutingNumber);
                    strPost.Add("x_bank_acct_num", account.AccountNumber);
                    strPost.Add("x_bank_name", account.ACHDescription);
                    strPost.Add("x_bank_acct_name", account.NameOnAccount);
                    break;
                case "Savings":
                    strPost.Add("x_method", "ECHECK");
                    strPost.Add("x_bank_acct_type", "SAVING");
                    strPost.Add("x_echeck_type", "WEB");
                    strPost.Add("x_bank_aba_code", account.ACHRoutingNumber);
                    strPost.Add("x_bank_acct_num", account.AccountNumber);
                    strPost.Add("x_bank_name", account.ACHDescription);
                    strPost.Add("x_bank_acct_name", account.NameOnAccount);
                    break;
            }
            //process recurring only those that are public 
            if (recurring && this.UseGatewayRecurring)
            {
                strPost.Add("x_recurring_billing", "YES");
                switch (interval)
                {
                    case "Daily":
                        strPost.Add("x_recurring_interval_length", "1");
                        strPost.Add("x_recurring_interval_unit", "DAYS");
                        break;
                    case "Weekly":
                        strPost.Add("x_recurring_interval_length", "7");
                        strPost.Add("x_recurring_interval_unit", "DAYS");
                        break;
                    case "2Weeks":
                        strPost.Add("x_recurring_interval_length", "14");
                        strPost.Add("x_recurring_interval_unit", "DAYS");
                        break;
                    case "Monthly":
                        strPost.Add("x_recurring_interval_length", "1");
                        strPost.Add("x_recurring_interval_unit", "MONTHLY");
                        break;
                    case "2Months":
                        strPost.Add("x_recurring_interval_length", "2");
                        strPost.Add("x_recurring_interval_unit", "MONTHLY");
                        break;
                    case "Quarterly":
                        strPost.Add("x_recurring_interval_length", "3");
                        strPost.Add("x_recurring_interval_unit", "MONTHLY");
                        break;
                    case "Semiannual":
                        strPost.Add("x_recurring_interval_length", "6");
                        strPost.Add("x_recurring_interval_unit", "MONTHLY");
                        break;
                    case "Yearly":
                        strPost.Add("x_recurring_interval_length", "12");
                        strPost.Add("x_recurring_interval_unit", "MONTHLY");
                        break;
                }
                strPost.Add("x_recurring_Occurances", occurances.ToString());
                strPost.Add("x_amount", strAmount);
            }
            else
            {
                strPost.Add("x_recurring_billing", "NO");
                strPost.Add("x_amount", strAmount);
            }

            // AuthorizeOnly holds the funds without capturing them; otherwise the charge is
            // authorised and captured in one step.
            if (this.AuthorizeOnly)
            {
                strPost.Add("x_type", "auth_only");
            }
            else
            {
                strPost.Add("x_type", "AUTH_CAPTURE");
            }

            // A RefundTransID request item turns the post into a credit against that transaction,
            // replacing the x_type set above.
            if (HttpContext.Current.Items["RefundTransID"] != null)
            {
                strPost["x_type"] = "CREDIT";
                strPost["x_trans_id"] = HttpContext.Current.Items["RefundTransID"].ToString();
            }



            // When both CIM profile IDs are present, the stored payment profile is charged and the
            // AIM fields built above are not sent.
            if (!String.IsNullOrWhiteSpace(customer.AuthCustomerID) && !String.IsNullOrWhiteSpace(account.AuthCustomerPayID))
            {
                AuthCIMResponse response = ChargeCustomerProfile.Run(MerchantId, MerchantKey, TestMode, AuthorizeOnly, customer, account.AuthCustomerPayID, amount, invoiceNo); //For one time charge 
                if (status.Success = response.Success) //yes single = to avoid warning. Setting then checking the status. 
                {
                    status.Status = "True"; //javascript checks string for true in thank you function defined in OpenGateway.ascx 
                    status.Notes = response.SuccessMessage;
                    status.AuthCode = response.AuthCode;
                    status.TransID = response.TransactionID;
                }
                else
                {
                    status.Status = "False";
                    status.Notes = response.ErrorMessage;
                }
            }
            else
            {
                string strXml; //For AIM Transaction
                // Posted with code page 1252 encoding. The client is disposed as soon as the
                // response text is read.
                using (ValvilioWebClient client = new ValvilioWebClient())
                {
                    strXml = client.Post(this.PaymentUrl, strPost, System.Text.Encoding.GetEncoding(1252));
                }

                // Fields are read by position after stripping the quote characters: 0 is the
                // response code ("1" means approved), 3 the reason text, 4 the auth code and 6 the
                // transaction ID. A reply with fewer than seven fields throws
                // IndexOutOfRangeException.
                string[] response = strXml.Split('~');
                status.Success = response[0].Replace("'", string.Empty).Equals("1");
                status.Status = status.Success ? "True" : "False";
                status.AuthCode = response[4].Replace("'", string.Empty);
                status.TransID = response[6].Replace("'", string.Empty);
                status.Notes = response[3].Replace("'", string.Empty);
            }
            return status;
        }
    }
}
