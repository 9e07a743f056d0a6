/*
 * PayPal checkout in two forms, both of which send the buyer to PayPal and read the outcome on the
 * return request. The Standard gateway builds a redirect URL through PayPalHelper from the cart
 * lines and the tax, shipping and coupon totals. On return it relies on the success query flag
 * plus the posted transaction fields. The Express gateway calls SetExpressCheckout over SOAP to
 * get a token and redirects with it. On return it fetches the stored payment details, completes
 * the charge with DoExpressCheckoutPayment, and then creates one recurring-payments profile for
 * each recurring product. Both gateways put success=1 or success=0 on their return URLs, and each
 * HandleHostedReturn branches on that flag first.
 */
using Valvilio.Modules.Common;
using System;
using System.Globalization;
using System.Xml;
using Valvilio.Modules.Gateway.PayPalExpress;
using System.Web;
using Valvilio.Modules.Gateway.PayPal;
using DotNetNuke.Common.Utilities;

namespace Valvilio.Modules.Gateway
{
    internal sealed class PayPalStandardGateway : PayPalHostedGatewayBase
    {
        public override string Name { get { return "PayPal Standard"; } }

        protected override string OrderKey { get { return "custom"; } }

        string HostedRedirectUrl { get { return EndpointUrl; } }

        public override void HostedRedirect(ICustomer customer)
        {
            // Set as soon as the loop below meets a recurring product, and it decides which submit
            // URL is built.
            bool recurring = false;
            PayPalHelper ph = new PayPalHelper();
            ph.TestMode = TestMode;

            // With AuthorizeOnly the payment action becomes authorization; otherwise PayPalHelper
            // keeps whatever action it uses by default.
            if (AuthorizeOnly)
            {
                ph.paymentaction = "authorization";
            }
            

            // The MerchantId setting holds the merchant's PayPal email and is trimmed below, so a
            // null value throws there; CustomUrl supplies the logo address.
            string paypalemail = MerchantId;
            string paypallogo = CustomUrl;

            // The order ID becomes the invoice number and is passed again to GetSubmitUrl as the
            // order reference.
            ph.InvoiceNo = ShoppingCart.OrderID.ToString();
            ph.Amount = ShoppingCart.Total;
            ph.MerchantEmail = paypalemail.Trim();
            ph.LogoUrl = paypallogo;
            ph.BuyerEmail = customer.Email;
            ph.ItemName = ShoppingCart.Summary;
            ph.FirstName = customer.FirstName;
            ph.LastName = customer.LastName;
            ph.Address1 = customer.Address1;
            ph.Address2 = customer.Address2;
            ph.City = customer.City;
            ph.State = customer.State;
            ph.Zip = customer.Zip;
            // The country falls back to US when no default country is configured.
            ph.Country = DefaultCountry ?? "US";
            ph.Currency = StoreCulture ?? "en-US"; // That's the API culture identifier not the currency code
			// The success flag on these two URLs is the only thing HandleHostedReturn uses to
			// decide approval.
			ph.SuccessUrl = HostedReturnUrl + "?success=1";
			ph.CancelUrl = HostedReturnUrl + "?success=0";
			// Notifications go to NotificationUrl, which is separate from the two browser return
			// URLs.
			ph.IPNUrl = NotificationUrl;
            // The three arrays are sized from Count and filled in enumeration order below, so the
            // cart must enumerate exactly Count products or the index runs past the end.
            int itemCount = ShoppingCart.Count;
            string[] itemName = new string[itemCount];
            decimal[] itemPrice = new decimal[itemCount];
            int[] itemQuantity = new int[itemCount];



            decimal shippingCost = ShoppingCart.ShippingTotal;
            decimal handling = ShoppingCart.HandlingTotal;
            decimal coupontotal = ShoppingCart.CouponTotal;
            decimal VATTotal;
            VATTotal = 0;
            // The flag must be the exact lowercase string "true". With it set, tax comes from the
            // session VATTotal and stays 0 while that value is missing or still TBD. A value that
            // fails to parse also leaves 0, because TryParse writes 0 on failure. Without the
            // flag, the cart's own tax total is used.
            if (HttpContext.Current.Session["EUVatEnable"] != null && HttpContext.Current.Session["EUVatEnable"].ToString() == "true")
            {
                if (HttpContext.Current.Session["VATTotal"] != null)
                {
                    if (HttpContext.Current.Session["VATTotal"].ToString() != "TBD")
                    {
                        var tempVATTotal = HttpContext.Current.Session["VATTotal"].ToString();
                        decimal.TryParse(tempVATTotal, out VATTotal);
                    }
                }
            }
            else
            {
                VATTotal = ShoppingCart.TaxTotal;
            }

            

            int i = 0;
            foreach (IProduct p in ShoppingCart)
            {
                itemName[i] = p.ProductName;
                itemPrice[i] = p.Price;
                itemQuantity[i] = Convert.ToInt32(p.Quantity);
                if (p.Recurring)
                {
                    // A recurring product must implement IRecurringProduct, or rp is null and the
                    // next lines throw. With several recurring products, the last one's interval
                    // and occurrence count are the ones kept.
                    IRecurringProduct rp = p as IRecurringProduct;
                    recurring = true;
                    ph.SubscriptionInterval = rp.SubscriptionInterval;
                    ph.RecurringOccurances = rp.RecurringOccurances;


                }
                i++;
            }
            // One recurring product is enough to switch the whole cart to the subscription URL,
            // which takes none of the line arrays built above.
            if (recurring)
            {
                // Passing false leaves the request running after the redirect is set, so the
                // caller's code still executes.
                HttpContext.Current.Response.Redirect(ph.GetSubmitUrlRecurring(), false);
            }
            else
            {
                // Shipping and handling go as one combined amount, next to VAT, the coupon total
                // and the cart total.
                HttpContext.Current.Response.Redirect(ph.GetSubmitUrl(itemCount,
                    itemName,
                    itemPrice,
                    itemQuantity,
                    VATTotal,
                    shippingCost + handling,
                    ShoppingCart.OrderID.ToString(), coupontotal, ShoppingCart.Total), false);
            }
        }

        public override PaymentStatus HandleHostedReturn()
        {
            // Approval depends only on the success flag carried by the return URLs.
            bool approved = HttpContext.Current.Request.QueryString["success"] == "1";

            PaymentStatus status = new PaymentStatus()
            {
                OrderID = ShoppingCart.OrderID,
                Success = approved,
                Notes = approved ? "Your payment has been approved." : "Your payment has been declined."
            };

            // A missing txn_type becomes empty and matches no case, which leaves TransID and
            // Status unset. subscr_signup stores the subscription ID, and cart stores txn_id as
            // both transaction ID and auth code.
            switch ((HttpContext.Current.Request.Form["txn_type"] ?? string.Empty).ToLower())
            {
                case "subscr_signup":
                    status.TransID = HttpContext.Current.Request.Form["subscr_id"];
                    status.Status = "SUBSCRIPTION CREATED";
                    break;
                case "cart":
                    status.TransID = HttpContext.Current.Request.Form["txn_id"];
                    status.AuthCode = HttpContext.Current.Request.Form["txn_id"];
                    status.Status = status.Success ? "APPROVED" : "DECLINED";
                    break;
            }


            return status;
        }


    }

    internal sealed class PayPalExpressGateway : PayPalHostedGatewayBase
    {
        public override string Name { get { return "PayPal Express Checkout"; } }

        protected override string OrderKey { get { return "custom"; } }

        string HostedRedirectUrl { get { return EndpointUrl; } }

        public override void HostedRedirect(ICustomer customer)
        {
            int i = 0;
            string path;
            // Live and sandbox checkout pages; TestMode selects the sandbox one for the final
            // redirect.
            path = "https://www.paypal.com/cgi-bin/webscr";
            if (TestMode)
            {
                path = "https://www.sandbox.paypal.com/cgi-bin/webscr";
            }
            var details = new SetExpressCheckoutRequestDetailsType();
            details.ReturnURL = HostedReturnUrl + "?success=1";
            details.CancelURL = HostedReturnUrl + "?success=0";
            details.NoShipping = "0";
            
            

            details.LocaleCode = "US";
            CultureInfo culture = CultureInfo.GetCultureInfo(StoreCulture ?? "en-US");
            
            // The payment action is always Sale here, whatever AuthorizeOnly holds. The Specified
            // flag makes the serializer include the field.
            details.PaymentAction = Valvilio.Modules.Gateway.PayPalExpress.PaymentActionCodeType.Sale;
            details.PaymentActionSpecified = true;

            details.PaymentDetails = new PaymentDetailsType[1];

            details.PaymentDetails[0] = new PaymentDetailsType();
            // There is one item slot per product, filled through index i in enumeration order, so
            // the cart must yield exactly Count products.
            details.PaymentDetails[0].PaymentDetailsItem = new PaymentDetailsItemType[ShoppingCart.Count];


            // Every amount in the request uses this one currency code, taken from the store
            // culture with en-US as the fallback.
            CurrencyCodeType ccType = ConvertToPayPalCurrencyCode(GetCurrency(StoreCulture ?? "en-US"));

            foreach (IProduct p in ShoppingCart)
            {
                details.PaymentDetails[0].PaymentDetailsItem[i] = new PaymentDetailsItemType();
                details.PaymentDetails[0].PaymentDetailsItem[i].Amount = new BasicAmountType();
                details.PaymentDetails[0].PaymentDetailsItem[i].Amount.currencyID = ccType;
                // F2 with invariant culture gives two decimals and a period, so 12.5 becomes
                // 12.50.
                details.PaymentDetails[0].PaymentDetailsItem[i].Amount.Value = p.UnitCost.ToString("F2", CultureInfo.InvariantCulture);
                details.PaymentDetails[0].PaymentDetailsItem[i].Name = p.ProductName;
                details.PaymentDetails[0].PaymentDetailsItem[i].Number = p.ProductSKU;
                details.PaymentDetails[0].PaymentDetailsItem[i].Quantity = p.Quantity.ToString();
                details.PaymentDetails[0].PaymentDetailsItem[i].Description = p.ProductName;
                if (p.Recurring)
                {
                    // Each recurring product replaces the array with a single recurring-payments
                    // agreement described by its name, so with several the last product's name is
                    // kept.
                    details.BillingAgreementDetails = new BillingAgreementDetailsType[1];
                    details.BillingAgreementDetails[0] = new BillingAgreementDetailsType();
                    details.BillingAgreementDetails[0].BillingType = BillingCodeType.None;
                    details.BillingAgreementDetails[0].BillingType = BillingCodeType.RecurringPayments;
                    details.BillingAgreementDetails[0].BillingAgreementDescription = p.ProductName;
                }
                i++;
            }

            details.PaymentDetails[0].ItemTotal = new BasicAmountType();
            details.PaymentDetails[0].ItemTotal.currencyID = ccType;
            // The item total comes from the SubTotal session value rather than the cart lines, and
            // a missing value converts to 0.
            details.PaymentDetails[0].ItemTotal.Value = Convert.ToDecimal(HttpContext.Current.Session["SubTotal"]).ToString("F2", CultureInfo.InvariantCulture);

            details.PaymentDetails[0].TaxTotal = new BasicAmountType();
            details.PaymentDetails[0].TaxTotal.currencyID = ccType;
            details.PaymentDetails[0].TaxTotal.Value = ShoppingCart.TaxTotal.ToString("F2", CultureInfo.InvariantCulture);

            details.PaymentDetails[0].ShippingTotal = new BasicAmountType();
            details.PaymentDetails[0].ShippingTotal.currencyID = ccType;
            details.PaymentDetails[0].ShippingTotal.Value = ShoppingCart.ShippingTotal.ToString("F2", CultureInfo.InvariantCulture);

            details.PaymentDetails[0].HandlingTotal = new BasicAmountType();
            details.PaymentDetails[0].HandlingTotal.currencyID = ccType;
            details.PaymentDetails[0].HandlingTotal.Value = ShoppingCart.HandlingTotal.ToString("F2", CultureInfo.InvariantCulture);

            details.PaymentDetails[0].OrderTotal = new BasicAmountType();
            details.PaymentDetails[0].OrderTotal.currencyID = ccType;


            // The order total is the cart Total, sent alongside the separate item, tax, shipping
            // and handling fields above.
            details.PaymentDetails[0].OrderTotal.Value = (ShoppingCart.Total).ToString("F2", CultureInfo.InvariantCulture);
            // Version 204.0 is sent on every API call in this class.
            SetExpressCheckoutReq request = new SetExpressCheckoutReq
            {
                SetExpressCheckoutRequest = new SetExpressCheckoutRequestType
                {
                    Version = "204.0",
                    SetExpressCheckoutRequestDetails = details
                }
            };
            // UserId, Password and GatewayKey supply the API username, password and signature. The
            // same three values are rebuilt into a fresh header for each call below.
            CustomSecurityHeaderType credentials = new CustomSecurityHeaderType();
            credentials.Credentials = new UserIdPasswordType();
            credentials.Credentials.Username = UserId;
            credentials.Credentials.Password = Password;
            credentials.Credentials.Signature = GatewayKey;
            PayPalAPIAASoapBinding service = new PayPalAPIAASoapBinding();
            service.RequesterCredentials = credentials;

            SetExpressCheckoutResponseType response = service.SetExpressCheckout(request);
            // Any reported error stops checkout with an exception carrying the first error's long
            // message, before any redirect happens.
            if (response.Errors != null && response.Errors.Length > 0)
            {
                throw new Exception("Exception(s) occurred when calling PayPal Express SetExpressCheckout. First exception: " + response.Errors[0].LongMessage);
            }

            // When Token is null, the token is read from the text of the first child node under
            // Any. This Redirect call ends the current response.
            HttpContext.Current.Response.Redirect(string.Format("{0}?cmd=_express-checkout&token={1}&useraction=commit", path, response.Token ?? ((XmlCharacterData)response.Any.FirstChild).Data));
        }

        public override PaymentStatus HandleHostedReturn()
        {
            // A success value other than exactly "1", including a missing one, goes straight to
            // the declined branch without any API call.
            string success = HttpContext.Current.Request.QueryString["success"];

            PaymentStatus status = new PaymentStatus();
            if (success == "1")
            {
                // The token names the checkout created in HostedRedirect and the PayerID names the
                // buyer; both are sent with the payment request.
                string token = HttpContext.Current.Request.QueryString["token"];
                string payerId = HttpContext.Current.Request.QueryString["PayerID"];
                CustomSecurityHeaderType credentials = new CustomSecurityHeaderType();
                credentials.Credentials = new UserIdPasswordType();
                credentials.Credentials.Username = UserId;
                credentials.Credentials.Password = Password;
                credentials.Credentials.Signature = GatewayKey;
                PayPalAPIAASoapBinding service = new PayPalAPIAASoapBinding();
                service.RequesterCredentials = credentials;

                GetExpressCheckoutDetailsReq req = new GetExpressCheckoutDetailsReq();
                req.GetExpressCheckoutDetailsRequest = new GetExpressCheckoutDetailsRequestType();
                req.GetExpressCheckoutDetailsRequest.Version = "204.0";
                req.GetExpressCheckoutDetailsRequest.Token = token;

                // The payment details stored under the token are fetched and reused for the
                // charge, so the amounts charged are the ones sent from HostedRedirect.
                GetExpressCheckoutDetailsResponseType resp = service.GetExpressCheckoutDetails(req);


                DoExpressCheckoutPaymentRequestType doCheckoutPaymentRequestType = new DoExpressCheckoutPaymentRequestType();
                doCheckoutPaymentRequestType.Version = "204.0";
                DoExpressCheckoutPaymentRequestDetailsType doCheckoutPaymentRequestDetails = new DoExpressCheckoutPaymentRequestDetailsType();
                doCheckoutPaymentRequestType.DoExpressCheckoutPaymentRequestDetails = doCheckoutPaymentRequestDetails;
                doCheckoutPaymentRequestDetails.PaymentDetails = resp.GetExpressCheckoutDetailsResponseDetails.PaymentDetails;
                doCheckoutPaymentRequestDetails.Token = token;
                doCheckoutPaymentRequestDetails.PayerID = payerId;

                // NotifyURL is added to the first payment details entry only.
                doCheckoutPaymentRequestDetails.PaymentDetails[0].NotifyURL = NotificationUrl;

                DoExpressCheckoutPaymentReq req2 = new DoExpressCheckoutPaymentReq();

                req2.DoExpressCheckoutPaymentRequest = new DoExpressCheckoutPaymentRequestType();
                req2.DoExpressCheckoutPaymentRequest.Version = "204.0";
                req2.DoExpressCheckoutPaymentRequest.DoExpressCheckoutPaymentRequestDetails = doCheckoutPaymentRequestDetails;
                // A new credentials header and binding are built for the second call from the same
                // three settings.
                credentials = new CustomSecurityHeaderType();
                credentials.Credentials = new UserIdPasswordType();
                credentials.Credentials.Username = UserId;
                credentials.Credentials.Password = Password;
                credentials.Credentials.Signature = GatewayKey;
                service = new PayPalAPIAASoapBinding();
                service.RequesterCredentials = credentials;

                DoExpressCheckoutPaymentResponseType resp2 = service.DoExpressCheckoutPayment(req2);
                // On any error the first error's long message becomes the notes, TransID is
                // emptied and AuthCode is set to Declined.
                if (resp2.Errors != null && resp2.Errors.Length > 0)
                {
                    status.Success = false;
                    status.Status = "DECLINED";
                    status.TransID = "";
                    status.AuthCode = "Declined";
                    status.Notes = resp2.Errors[0].LongMessage;
                }
                else
                {
                    status.Success = true;
                    status.Status = "APPROVED";
                    // The first payment info's transaction ID is stored as both transaction ID and
                    // auth code.
                    status.TransID = resp2.DoExpressCheckoutPaymentResponseDetails.PaymentInfo[0].TransactionID;
                    status.AuthCode = resp2.DoExpressCheckoutPaymentResponseDetails.PaymentInfo[0].TransactionID;
                    status.Notes = "Your payment has been approved.";
                    // Recurring profiles are created only after the charge succeeds, one per
                    // recurring product, each with its own API call.
                    foreach (IProduct p in ShoppingCart)
                    {
                        if (p.Recurring)
                        {
                            IRecurringProduct rp = p as IRecurringProduct;
                            int thenumOccurances;


                            // An occurrence count of 9999 is sent as 0 billing cycles; any other
                            // count passes through unchanged.
                            if (rp.RecurringOccurances == 9999)
                            {
                                thenumOccurances = 0;
                            }
                            else
                            {
                                thenumOccurances = rp.RecurringOccurances;
                            }
                            int theinterval;
                            BillingPeriodType thedet;
                            // The interval name sets frequency and period: Quarterly gives every 3
                            // months and 2Weeks every 2 weeks, while an unknown name falls back to
                            // once a month.
                            switch (rp.SubscriptionInterval)
                            {
                                case "Daily":
                                    theinterval = 1;
                                    thedet = BillingPeriodType.Day;
                                    break;
                                case "Weekly":
                                    theinterval = 1;
                                    thedet = BillingPeriodType.Week;
                                    break;
                                case "2Weeks":
                                    theinterval = 2;
                                    thedet = BillingPeriodType.Week;
                                    break;
                                case "Monthly":
                                    theinterval = 1;
                                    thedet = BillingPeriodType.Month;
                                    break;
                                case "2Months":
                                    theinterval = 2;
                                    thedet = BillingPeriodType.Month;
                                    break;
                                case "Quarterly":
                                    theinterval = 3;
                                    thedet = BillingPeriodType.Month;
                                    break;
                                case "Semiannual":
                                    theinterval = 6;
                                    thedet = BillingPeriodType.Month;
                                    break;
                                case "Yearly":
                                    theinterval = 1;
                                    thedet = BillingPeriodType.Year;
                                    break;
                                default:
                                    theinterval = 1;
                                    thedet = BillingPeriodType.Month;
                                    break;
                            }

                            BillingPeriodDetailsType period = new BillingPeriodDetailsType();

                            period.TotalBillingCycles = thenumOccurances;
                            period.BillingPeriod = thedet;
                            period.BillingFrequency = theinterval;

                            BasicAmountType amt = new BasicAmountType();
                            // Each cycle bills the product's unit cost, not unit cost times
                            // quantity.
                            amt.Value = p.UnitCost.ToString("F2", CultureInfo.InvariantCulture);
                            CurrencyCodeType ccType = ConvertToPayPalCurrencyCode(GetCurrency(StoreCulture ?? "en-US"));

                            
                            amt.currencyID = ccType;
                            period.Amount = amt;


                            BasicAmountType shipping = new BasicAmountType();
                            // Shipping and tax are split evenly over all cart products, recurring
                            // or not, and rounded by F2. Shipping of 10.00 over 3 products gives
                            // 3.33 per cycle.
                            shipping.Value = (ShoppingCart.ShippingTotal / ShoppingCart.Count).ToString("F2", CultureInfo.InvariantCulture);
                            shipping.currencyID = ccType;
                            period.ShippingAmount = shipping;

                            BasicAmountType tax = new BasicAmountType();
                            tax.Value = (ShoppingCart.TaxTotal / ShoppingCart.Count).ToString("F2", CultureInfo.InvariantCulture);
                            tax.currencyID = ccType;
                            period.TaxAmount = tax;

                            RecurringPaymentsProfileDetailsType recurringDetails = new RecurringPaymentsProfileDetailsType();
                            // The first billing date is one interval from now unless the session
                            // holds MyAccountNextPayDate. That value must then be a DateTime, or
                            // the cast throws.
                            DateTime StartDate = GetRecurStartDate(rp.SubscriptionInterval);
                            if (HttpContext.Current.Session["MyAccountNextPayDate"] != null)
                            {
                                StartDate = (DateTime)HttpContext.Current.Session["MyAccountNextPayDate"];
                            }
                            recurringDetails.BillingStartDate = StartDate;

                            ScheduleDetailsType scheduleDetails = new ScheduleDetailsType();
                            scheduleDetails.Description = p.ProductName;
                            // Every schedule is sent with a limit of one failed payment.
                            scheduleDetails.MaxFailedPayments = 1;
                            scheduleDetails.PaymentPeriod = period;

                            CustomSecurityHeaderType recurringCredentials = new CustomSecurityHeaderType();
                            recurringCredentials.Credentials = new UserIdPasswordType();
                            recurringCredentials.Credentials.Username = UserId;
                            recurringCredentials.Credentials.Password = Password;
                            recurringCredentials.Credentials.Signature = GatewayKey;


                            CreateRecurringPaymentsProfileReq profileRequest = new CreateRecurringPaymentsProfileReq();


                            PayPalAPIAASoapBinding binding = new PayPalAPIAASoapBinding();
                            binding.RequesterCredentials = recurringCredentials;
                            profileRequest.CreateRecurringPaymentsProfileRequest = new CreateRecurringPaymentsProfileRequestType();
                            profileRequest.CreateRecurringPaymentsProfileRequest.Version = "204.0";


                            CreateRecurringPaymentsProfileRequestDetailsType profileDetails = new CreateRecurringPaymentsProfileRequestDetailsType();
                            // The profile is tied to the same checkout token that was used for the
                            // payment.
                            profileDetails.Token = token;
                            profileDetails.RecurringPaymentsProfileDetails = recurringDetails; ;
                            profileDetails.ScheduleDetails = scheduleDetails;

                            profileRequest.CreateRecurringPaymentsProfileRequest.CreateRecurringPaymentsProfileRequestDetails = profileDetails;


                            profileRequest.CreateRecurringPaymentsProfileRequest.CreateRecurringPaymentsProfileRequestDetails.Token = token;



                            CreateRecurringPaymentsProfileResponseType profileResponse = binding.CreateRecurringPaymentsProfile(profileRequest);
                            // Only an Ack named exactly Success counts. The profile ID then
                            // replaces the payment's transaction ID in TransID, so with several
                            // recurring products the last created profile is the one kept.
                            if (profileResponse.Ack.ToString() == "Success")
                            {
                                // profile created successfully
                                status.TransID = profileResponse.CreateRecurringPaymentsProfileResponseDetails.ProfileID;
                                status.Status = "SUBSCRIPTION CREATED";
                            }
                            else
                            {
                                // The payment itself was taken; the notes tell that the profile is missing.
                                status.Notes = (profileResponse.Errors != null && profileResponse.Errors.Length > 0) ? profileResponse.Errors[0].LongMessage : "The recurring payment profile could not be created.";
                            }

                        }
                    }

                }
            }
            else
            {
                // Cancelled checkouts come back with success=0 and get fixed declined values, with
                // no PayPal call.
                status.Success = false;
                status.Status = "DECLINED";
                status.TransID = "";
                status.AuthCode = "Declined";
                status.Notes = "Your payment has been declined.";
            }
            return status;
        }
        /// <summary>
        /// Returns the local time now plus one interval, using the same interval names as the
        /// billing period switch; unknown names get one month. AddMonths and AddYears clamp to the
        /// last valid day, so the 31st plus one month can land on the 30th or earlier.
        /// </summary>
        private DateTime GetRecurStartDate(string interval)
        {
            DateTime doit = DateTime.Now;
            switch (interval)
            {
                case "Daily":
                    doit = System.DateTime.Now.AddDays(1);  //Adds one day to current date
                    break;
                case "Weekly":
                    doit = System.DateTime.Now.AddDays(7);  //Adds seven days to current date
                    break;
                case "2Weeks":
                    doit = System.DateTime.Now.AddDays(14);  //Adds fourteen days to current date
                    break;
                case "Monthly":
                    doit = System.DateTime.Now.AddMonths(1);  //Adds one month to current date
                    break;
                case "2Months":
                    doit = System.DateTime.Now.AddMonths(2);  //Adds two months to current date
                    break;
                case "Quarterly":
                    doit = System.DateTime.Now.AddMonths(3);  //Adds three months to current date
                    break;
                case "Semiannual":
                    doit = System.DateTime.Now.AddMonths(6);  //Adds six months to current date
                    break;
                case "Yearly":
                    doit = System.DateTime.Now.AddYears(1);  //Adds one year to current date
                    break;
                default:
                    doit = System.DateTime.Now.AddMonths(1);
                    break;
            }
            return doit;
        }
        /// <summary>
        /// Rounds to two places, formats with the current culture and parses the text back with the
        /// same culture and any number style, so 3.14159 becomes 3.14. If the parse fails, TryParse
        /// sets the result to 0, replacing the starting value of -1.
        /// </summary>
        private double ConvertCommaToPeriod(double numberToConvert)
        {
            double returnValue = Math.Round(-1d, 2);
            double.TryParse(Convert.ToString(Math.Round(numberToConvert, 2)), NumberStyles.Any, CultureInfo.CurrentCulture, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Maps a three-letter code onto the PayPal enum. Null yields AFA and the listed codes map
        /// directly. Any other string goes through Enum.Parse, which is case-sensitive here and
        /// throws ArgumentException for a name the enum does not have.
        /// </summary>
        private CurrencyCodeType ConvertToPayPalCurrencyCode(string curr)
        {
            var ccType = CurrencyCodeType.AFA;
            if (curr != null)
            {
                switch (curr)
                {
                    case "USD": ccType = CurrencyCodeType.USD;
                        break;
                    case "NOK": ccType = CurrencyCodeType.NOK;
                        break;
                    case "SEK": ccType = CurrencyCodeType.SEK;
                        break;
                    case "EUR": ccType = CurrencyCodeType.EUR;
                        break;
                    case "CAD": ccType = CurrencyCodeType.CAD;
                        break;
                    case "RUB": ccType = CurrencyCodeType.RUB;
                        break;
                    case "DKK": ccType = CurrencyCodeType.DKK;
                        break;
                    default: ccType = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), curr);
                        break;
                }
            }
            return ccType;
        }
    }
}
