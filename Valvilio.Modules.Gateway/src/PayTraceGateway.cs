/*
 * Charges a shopping cart through PayTrace's pipe-delimited API. Process first sends one sale for
 * the cart total. When the request's UseGatewayRecurring item is true and that sale succeeded on a
 * recurring cart, it then registers a PayTrace customer and one recurring schedule per recurring
 * product. Each call builds a PARMLIST of KEY~value pairs joined by "|", posts it as a URL-encoded
 * form to PaymentUrl, and reads the reply by splitting on "|" and then "~". The customer's
 * DNNLogin ties the steps together: it is sent as CUSTID when the customer is created and as
 * custid on every schedule.
 */
using System;
using System.Globalization;
using System.Net;
using System.Web;

using Newtonsoft.Json.Linq;

using Valvilio.Modules.Common;

namespace Valvilio.Modules.Gateway {
    #region Direct

    /// <summary>
    /// PayTrace gateway implementation
    /// </summary>
    internal sealed class PayTraceGateway : ValvilioDirectGateway {

        public override string Name {
            get { return "PayTrace"; }
        }

        /// <summary>
        /// Target of all three posts in this class (sale, customer creation, recurring setup); it
        /// is read again on each call.
        /// </summary>
        private string PaymentUrl {
            get {
                if ( !TestMode ) {
                    return "https://paytrace.com/api/default.pay";
                }

                return "https://paytrace.com/api/default.pay";
            }
        }

        /// <summary>
        /// The returned status is the sale's unless recurring setups run. Each successful setup
        /// replaces it until one fails. From then on the object is kept, and only its Notes take
        /// the text of the latest failing setup.
        /// </summary>
        public override PaymentStatus Process(ICustomer customer, IAccount account) {
            PaymentStatus status = null;
            // ================================================================================
            // First - Create single payment with all non recurring costs
            // ================================================================================
            // Step 1: SaleByRef 
            status = ProcessSingleTransaction(customer, account);
            // ================================================================================
            // Second - recurring payments
            // ================================================================================
            if ( Convert.ToBoolean(HttpContext.Current.Items["UseGatewayRecurring"]) ) {
                // No customer or schedule is created when the sale was declined, so a declined
                // card is never put on a recurring plan.
                if ( status.Success && ShoppingCart.IsRecurring ) {
                    // Step 2: CreateCustomer
                    CreatePayTraceCustomer(customer, account);
                    // Step 2: CreateRecurring
                    decimal RecurPriceAmount;
                    RecurPriceAmount = 0;
                    // Only the PreDefined case writes these. They live outside the loop, but that
                    // case assigns each one before reading it, so no value leaks between products.
                    int startMonth = 1;
                    int startYear = 0;
                    bool recurringFailed = false;
                    foreach ( IProduct product in ShoppingCart ) {
                        if ( product.Recurring ) {
                            IRecurringProduct recurringProduct = product as IRecurringProduct;
                            // Stays at now for any setup value the switch does not match, such as
                            // PromptUser.
                            DateTime recurStartDate = DateTime.Now;
                            decimal itemQuantity = product.Quantity;
                            // Per-product recurring charge: a RecurringPrice of 9.99 with quantity
                            // 3 gives 29.97, which is rounded to two places before it is sent.
                            RecurPriceAmount = (decimal)recurringProduct.RecurringPrice * itemQuantity;
                            switch ( recurringProduct.RecurStartDateSetup ) {
                                case Common.Globals.RecurStartDateSetup.StartNow:
                                    {
                                        recurStartDate = DateTime.Now;
                                        break;
                                    }
                                case Common.Globals.RecurStartDateSetup.StartXDays:
                                    {
                                        // RecurringStartDate holds a day count here. Text that is
                                        // not a number makes Convert.ToInt32 throw.
                                        recurStartDate = ValvilioSubscription.AddBusinessDays(DateTime.Now, Convert.ToInt32(recurringProduct.RecurringStartDate));
                                        break;
                                    }
                                case Common.Globals.RecurStartDateSetup.PreDefined: {
                                        // RecurringStartDate begins with a two-digit month. It is
                                        // completed with "-" and a year and parsed by
                                        // Convert.ToDateTime under the current culture. If it has
                                        // fewer than two characters, the start stays at now.
                                        if ( recurringProduct.RecurringStartDate.Length >= 2 ) {
                                            int currentMonth = DateTime.Now.Month;
                                            startMonth = Convert.ToInt32(recurringProduct.RecurringStartDate.Substring(0, 2));
                                            // The year rolls over when the month has passed or the
                                            // date this year is already behind today. For example,
                                            // month 03 checked in month 06 gives 6 > 3, so next
                                            // year is used.
                                            if ( currentMonth > startMonth || Convert.ToDateTime(recurringProduct.RecurringStartDate + "-" + DateTime.Now.Year) < DateTime.Now.Date ) {
                                                startYear = DateTime.Now.Year + 1;
                                                recurStartDate = Convert.ToDateTime(recurringProduct.RecurringStartDate + "-" + startYear);
                                            } else {
                                                recurStartDate = Convert.ToDateTime(recurringProduct.RecurringStartDate + "-" + DateTime.Now.Year);
                                            }
                                        }
                                        break;
                                    }
                                case Common.Globals.RecurStartDateSetup.AnniversaryDate: {
                                        recurStartDate = customer.AnniversaryDate;
                                        break;
                                    }
                            }
                            // Each recurring product gets its own schedule, using its own interval
                            // and occurrence count.
                            PaymentStatus recurringStatus = ProcessRecurringTransaction(customer, account, recurringProduct, RecurPriceAmount, recurringProduct.SubscriptionInterval, recurringProduct.RecurringOccurances, recurStartDate);
                            // The sale above was charged: a failed recurring setup stays in its notes, and no later setup hides it.
                            if ( !recurringStatus.Success ) {
                                status.Notes = recurringStatus.Notes;
                                recurringFailed = true;
                            } else if ( !recurringFailed ) {
                                status = recurringStatus;
                            }
                        }
                    }
                }
            }

            return (status);
        }

        #region Helper Functions

        /// <summary>
        /// "|" separates pairs and "~" separates key from value in PARMLIST. A name or address
        /// containing either would split into stray fields. A null value is returned unchanged, and
        /// string.Format prints it as empty.
        /// </summary>
        private static string CleanField(string value) {
            return value == null ? value : value.Replace("|", "").Replace("~", "");
        }

        public string CreatePayTraceCustomer(ICustomer customer, IAccount account) {
            string custId = "none";
            WebClient client = new WebClient();
            // ExpireDate is read as MMYY: characters 0–1 are the month and 2–3 the year. A value
            // shorter than four characters makes Substring throw.
            string parm = string.Format("UN~{0}|PSWD~{1}|{2}|{3}|EMAIL~{4}|CC~{5}|EXPMNTH~{6}|EXPYR~{7}|CUSTID~{8}|BNAME~{9}|BADDRESS~{10}|BCITY~{11}|BSTATE~{12}|BCOUNTRY~{13}|BZIP~{14}|",
                MerchantId, MerchantKey,
                "TERMS~Y", // Y, so you are accepting terms (Autobill require true), Default is N
                "METHOD~CreateCustomer", // transaction type
                customer.Email,
                account.AccountNumber,
                account.ExpireDate.Substring(0, 2), // mm
                account.ExpireDate.Substring(2, 2), // yy
                customer.DNNLogin,
                CleanField(account.NameOnAccount),
                CleanField(account.CardHolderAddress),
                CleanField(account.CardHolderCity),
                account.CardHolderState,
                account.CardHolderCountry,
                account.CardHolderZip
                );
            // The whole list travels as one form field. URL-encoding keeps "|", "~" and spaces
            // intact in the post body.
            string post = "PARMLIST=" + HttpContext.Current.Server.UrlEncode(parm);
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            string result = client.UploadString(PaymentUrl, post);
            // Only pieces with exactly one "~" are read. An ERROR pair sets the id to "none", but
            // a CUSTID pair appearing later in the reply would set it again. With no CUSTID at
            // all, "none" is returned.
            string[] parms = result.Split('|');
            foreach ( string data in parms ) {
                string[] pair = data.Split('~');
                if ( pair.Length == 2 ) {
                    if ( pair[0] == "ERROR" ) {
                        custId = "none";
                    } else if ( pair[0] == "CUSTID" ) {
                        custId = pair[1];
                    }
                }
            }
            return (custId);
        }

        private PaymentStatus ProcessRecurringTransaction(ICustomer customer, IAccount account, IRecurringProduct product, decimal total, string interval, int occurances, DateTime recurringStartDate) {
            PaymentStatus status = new PaymentStatus();
            string orderFrequency = "3";
            decimal recurPayment = Math.Round(total, 2);
            // Zero or negative occurrences become 1, and 9999 becomes 999. Any other value passes
            // through unchanged.
            int recurCount = (occurances > 0) ? occurances : 1;
            if ( recurCount == 9999 ) {
                recurCount = 999; //Max number of recurring, setting anything above 999 makes it infinity
            }
            DateTime currentDate = DateTime.Now;
            // Maps the interval name to PayTrace's frequency code. An unmatched name keeps "3",
            // the Monthly code, and leaves the start date as given. With StartNow, the start moves
            // one interval past now, so Weekly starts seven days from now.
            switch ( interval ) {
                case "Daily":
                    orderFrequency = "6";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddDays(1);
                    }
                    break;
                case "Weekly":
                    orderFrequency = "5";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddDays(7);
                    }
                    break;
                case "2Weeks":
                    orderFrequency = "4";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddDays(14);
                    }
                    break;
                case "Monthly":
                    orderFrequency = "3";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddMonths(1);
                    }
                    break;
                case "2Months":
                    orderFrequency = "9";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddMonths(2);
                    }
                    break;
                case "Quarterly":
                    orderFrequency = "2";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddMonths(3);
                    }
                    break;
                case "Semiannual":
                    orderFrequency = "8";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddMonths(6);
                    }
                    break;
                case "Yearly":
                    orderFrequency = "1";
                    if ( product.RecurStartDateSetup == Common.Globals.RecurStartDateSetup.StartNow ) {
                        recurringStartDate = currentDate.AddYears(1);
                    }
                    break;
            }
            // The invariant culture keeps the format MM/dd/yyyy with "/" separators whatever the
            // server's culture is.
            string start = recurringStartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            WebClient client = new WebClient();

            // The recurring amount goes with an invariant decimal point, so 29.97 never becomes
            // 29,97.
            string parm = string.Format("UN~{0}|PSWD~{1}|{2}|{3}|{4}|start~{5}|totalcount~{6}|frequency~{7}|AMOUNT~{8}|custid~{9}|custreceipt~{10}|",
            MerchantId, MerchantKey,
            "TERMS~Y", // Y, so you are accepting terms (Autobill require true), Default is N
            "METHOD~createrecur",
            "TRANXTYPE~SALE",
            start,
            recurCount,
            orderFrequency,
            recurPayment.ToString(CultureInfo.InvariantCulture),
            customer.DNNLogin,
            "N" // (are we going to send a receipt to the customer?)
            );

            string post = "PARMLIST=" + HttpContext.Current.Server.UrlEncode(parm);
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            string result = client.UploadString(PaymentUrl, post);
            string response = "";
            string recurId = "";
            // Success comes only from a RECURID pair, and an ERROR pair after it turns success off
            // again, so the order of pairs in the reply matters.
            status.Success = false;
            string[] parms = result.Split('|');
            foreach ( string data in parms ) {
                string[] pair = data.Split('~');
                if ( pair.Length == 2 ) {
                    if ( pair[0] == "ERROR" ) {
                        status.Success = false;
                    } else if ( pair[0] == "RESPONSE" ) {
                        response = pair[1];
                    } else if ( pair[0] == "RECURID" ) {
                        recurId = pair[1];
                        status.Success = true;
                    }
                }
            }
            if ( status.Success ) {
                status.Status = "Approved";
                status.TransID = recurId;
                status.Notes = response;
                status.AuthCode = recurId; // we can only get one code back, use it in both locations to be save
            } else {
                status.Status = "Declined";
                // On failure the reply's RESPONSE text is not kept; the buyer sees this fixed
                // message instead.
                status.Notes = "Please check your credit card information and try again.";
            }
            return (status);
        }

        private PaymentStatus ProcessSingleTransaction(ICustomer customer, IAccount account) {
            PaymentStatus status = new PaymentStatus();
            // Cart total rounded to cents with Math.Round's default half-to-even rule: 10.125
            // becomes 10.12 and 10.135 becomes 10.14.
            decimal orderTotal = Math.Round(ShoppingCart.Total, 2);
            WebClient client = new WebClient();
            string parm = string.Format("UN~{0}|PSWD~{1}|{2}|{3}|{4}|CC~{5}|EXPMNTH~{6}|EXPYR~{7}|AMOUNT~{8}|BNAME~{9}|BADDRESS~{10}|BCITY~{11}|BSTATE~{12}|BCOUNTRY~{13}|BZIP~{14}|",
                MerchantId, MerchantKey, // store information
                "TERMS~Y", // Y, so you are accepting terms (Autobill require true), Default is N
                "METHOD~ProcessTranx", // transaction type
                "TRANXTYPE~Sale", // Sale is most common, see PayTrace Developer Documentation for other
                account.AccountNumber,
                account.ExpireDate.Substring(0, 2),  //mm
                account.ExpireDate.Substring(2, 2), // yy 
                orderTotal.ToString(CultureInfo.InvariantCulture),  // amount for transaction
                CleanField(account.NameOnAccount),
                CleanField(account.CardHolderAddress),
                CleanField(account.CardHolderCity),
                account.CardHolderState,
                account.CardHolderCountry,
                account.CardHolderZip
                );

            string post = "PARMLIST=" + HttpContext.Current.Server.UrlEncode(parm);
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            string res = client.UploadString(PaymentUrl, post);

            string response = "";
            string txnId = "";
            string valCode = "";
            status.Success = false;
            string[] parms = res.Split('|');
            foreach ( string data in parms ) {
                string[] pair = data.Split('~');
                // An APPCODE pair marks the sale approved and an ERROR pair marks it declined, so
                // whichever of the two comes last decides. TRANSACTIONID and RESPONSE are captured
                // whatever the outcome.
                if ( pair.Length == 2 ) {
                    if ( pair[0] == "ERROR" ) {
                        status.Success = false;
                    } else if ( pair[0] == "RESPONSE" ) {
                        response = pair[1];
                    } else if ( pair[0] == "APPCODE" ) {
                        valCode = pair[1];
                        status.Success = true;
                    } else if ( pair[0] == "TRANSACTIONID" ) {
                        txnId = pair[1];
                    }
                }
            }
            if ( status.Success ) {
                status.Status = "Approved";
                status.TransID = txnId;
                status.Notes = response;
                status.AuthCode = valCode;
            } else {
                status.Status = "Declined";
                status.Notes = "Please check your credit card information and try again.";
            }
            return (status);
        }
        #endregion

    }

    #endregion
}
