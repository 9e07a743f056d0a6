/*
 * Static helpers for the registration module. They clean and mask strings, export a DataTable as
 * CSV, do date arithmetic over the product interval names ("Daily" through "Yearly"), write a
 * Billing Manager invoice with one detail line for a purchase, and expire a product's roles on
 * cancellation. RegSubscription uses GetNextRecurDate to project the next charge, and AddInvoice
 * uses GetRecurStartDate to date recurring invoices. AddInvoice reads and writes session values
 * and bumps the merchant's invoice seed, so it needs a live request and should run once per
 * invoice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;

namespace Valvilio.DNN.Modules.Registration
{
    [Serializable]
    public static class ValvilioRegExtensions
    {
        // http://www.c-sharpcorner.com/UploadFile/mahesh/RemoveSpecialCharacter08122005000520AM/RemoveSpecialCharacter.aspx
        public static string RemoveSpecialCharacters(string str)
        {
            // Keeps only ASCII letters, digits, '.' and '_'; for example "my file-1.pdf" becomes
            // "myfile1.pdf". A null input throws when enumerated.
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')
                    || c == '.' || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Converts a DataTable to CSV
        /// http://stackoverflow.com/questions/4959722/c-sharp-datatable-to-csv
        /// </summary>
        public static string ToCSV(this DataTable table, string delimiter, bool includeHeader)
        {
            StringBuilder sb = new StringBuilder();

            // Header names are joined by the delimiter; removing one trailing character assumes a
            // one-character delimiter.
            if (includeHeader)
            {
                foreach (DataColumn column in table.Columns)
                {
                    sb.Append(column.ColumnName);
                    sb.Append(delimiter);
                }
                sb.Remove(sb.Length - 1, 1);
                sb.Append(Environment.NewLine);
            }

            foreach (DataRow row in table.Rows)
            {
                object[] array = row.ItemArray;
                for (int i = 0; i < array.Length; i++)
                {
                    object value = array[i];
                    // A database null becomes an empty field. Any other value is quoted with its
                    // inner quotes doubled, so He said "hi" becomes "He said ""hi""".
                    if (value is DBNull)
                    {
                        sb.Append(delimiter);
                    }
                    else
                    {
                        string columnValue = value.ToString();
                        columnValue = columnValue.Replace("\"", "\"\"");
                        columnValue = "\"" + columnValue + "\"";
                        sb.Append(columnValue + delimiter);
                    }

                }
                // Drops the delimiter after the last field of the row, under the same
                // one-character assumption as the header.
                sb.Remove(sb.Length - 1, 1);
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        public static string MaskAccountNumber(this string acctNo)
        {

            string maskedAcctNo = string.Empty;

            if (acctNo != null)
            {
                // Keeps the first character and the last four, so "123456789" becomes "1****6789".
                // Values of four characters or fewer come back unchanged, and null comes back as
                // an empty string.
                if (acctNo.Length > 4)
                    maskedAcctNo = acctNo.Substring(0, 1)
                        + "****" + acctNo.Substring(acctNo.Length - 4, 4);
                else maskedAcctNo = acctNo;
            }

            return maskedAcctNo;

        }

        /// <summary>
        /// Gets the next recurring date of a recurring transactions by using the current date
        /// and the subscription interval
        /// </summary>
        public static DateTime GetNextRecurDate(this DateTime recurStartDate,
                                                  string interval)
        {
            DateTime nextRecurDate;

            // An unknown or null interval advances one month. AddMonths clamps to the month's last
            // day, so a Monthly date on the 31st before a 30-day month lands on the 30th.
            switch (interval)
            {
                case "Daily":
                    nextRecurDate = recurStartDate.AddDays(1);
                    break;
                case "Weekly":
                    nextRecurDate = recurStartDate.AddDays(7);
                    break;
                case "2Weeks":
                    nextRecurDate = recurStartDate.AddDays(14);
                    break;
                case "Monthly":
                    nextRecurDate = recurStartDate.AddMonths(1);
                    break;
                case "2Months":
                    nextRecurDate = recurStartDate.AddMonths(2);
                    break;
                case "Quarterly":
                    nextRecurDate = recurStartDate.AddMonths(3);
                    break;
                case "Semiannual":
                    nextRecurDate = recurStartDate.AddMonths(6);
                    break;
                case "Yearly":
                    nextRecurDate = recurStartDate.AddYears(1);
                    break;
                default:
                    nextRecurDate = recurStartDate.AddMonths(1);
                    break;
            }
            return nextRecurDate;
        }
        /// <summary>
        /// Get the last potential charge date that will be a recurring transaction
        /// has.
        /// </summary>
        public static DateTime GetLastRecurDate(this RegProductsInfo regCart,
                                                        DateTime recurStartDate)
        {
            // An interval not listed below returns the current time rather than a date based on
            // recurStartDate.
            DateTime lastPayment = DateTime.Now; ;

            switch (regCart.SubscriptionInterval)
            {
                case "Daily":
                    // The first charge falls on the start date, so the last charge is occurrences
                    // minus one intervals later; for example, Monthly with 12 occurrences gives
                    // start plus 11 months.
                    lastPayment = recurStartDate.AddDays(regCart.RecurringOccurances - 1);
                    break;
                case "Weekly":
                    lastPayment = recurStartDate.AddDays(7 * (regCart.RecurringOccurances - 1));
                    break;
                case "2Weeks":
                    lastPayment = recurStartDate.AddDays(14 * (regCart.RecurringOccurances - 1));
                    break;
                case "Monthly":
                    lastPayment = recurStartDate.AddMonths(regCart.RecurringOccurances - 1);
                    break;
                case "2Months":
                    lastPayment = recurStartDate.AddMonths(2 * (regCart.RecurringOccurances - 1));
                    break;
                case "Quarterly":
                    lastPayment = recurStartDate.AddMonths(3 * (regCart.RecurringOccurances - 1));
                    break;
                case "Semiannual":
                    lastPayment = recurStartDate.AddMonths(6 * (regCart.RecurringOccurances - 1));
                    break;
                case "Yearly":
                    // An occurrence count of 9999 is treated as open-ended and capped at 20 years.
                    // A single Yearly occurrence gives one year after the start, whereas the other
                    // intervals give the start itself.
                    if (regCart.RecurringOccurances == 9999)
                    {
                        lastPayment = recurStartDate.AddYears(20);
                    }
                    else if (regCart.RecurringOccurances == 1)
                    {
                        lastPayment = recurStartDate.AddYears(1);
                    }
                    else
                    {
                        lastPayment = recurStartDate.AddYears(regCart.RecurringOccurances - 1);
                    }
                    break;
            }
            return lastPayment;
        }
        public static DateTime GetRecurStartDate(this RegProductsInfo regCart)
        {
            DateTime recurStartDate;

            switch (regCart.RecurStartDateSetup)
            {
                // RecurringStartDate holds a day count here, and that many business days are added
                // to the current time; a non-numeric value throws.
                case ("StartXDays"):
                    recurStartDate = ValvilioSubscription.AddBusinessDays(DateTime.Now, Convert.ToInt32(regCart.RecurringStartDate));
                    break;

                case ("PreDefined"):
                    // Here RecurringStartDate holds month and day text that is joined with a year
                    // and parsed under the current culture. With no year set, this year is used,
                    // moving to next year once the date has passed.
                    if (regCart.RecurStartYear == null || regCart.RecurStartYear == "0")
                    {
                        recurStartDate = Convert.ToDateTime(regCart.RecurringStartDate + "-" + DateTime.Now.Year);
                        if (DateTime.Now > recurStartDate)
                        {
                            recurStartDate = recurStartDate.AddYears(1);
                        }
                    }
                    else
                    {
                        recurStartDate = Convert.ToDateTime(regCart.RecurringStartDate + "-" + regCart.RecurStartYear);
                    }
                    break;
                default:
                    // Any other setup starts the recurrence immediately.
                    recurStartDate = DateTime.Now;
                    break;
            }
            return recurStartDate;
        }
        /// <summary>
        /// Adds an invoice to the Valvilio Billing Manager
        /// </summary>
        public static void AddInvoice(this RegCustomerInfo customer, RegBillingAccountInfo account,
                                                        RegProductsInfo regCart, string invoiceNo, string moderateType,
                                                        int PortalId)
        {

            BillMgrInvoiceInfo invoiceInfo = new BillMgrInvoiceInfo();

            //the current question is if the payment.paydate has a delay in the today since the 
            // go / nogo into the gateway takes time and is refined to the seconds, then the resultant
            // truncated to minute for instance calculations would have the payDate being greater than
            // the today which would be called the "future" for the invoicePaidOn date.  Safely assume that
            // the paydate is at least 7 seconds older, which for now should always be

            DateTime OldPaydate = DateTime.Now.AddSeconds(-7);

            //information about customer
            invoiceInfo.CustomerID = customer.CustomerID;
            invoiceInfo.Terms = "Receipt";
            invoiceInfo.Notes = "";
            // Using account object data instead of invoice data will prevent subscription error of SQL invalid length prameter
            invoiceInfo.PayType = account.PaymentType;

            //see if orders have to be approved.
            if (moderateType == "ModerateInvoices")
            {
                invoiceInfo.Approved = 0;
                invoiceInfo.DateApproved = new DateTime(1900, 1, 1);
            }
            else
            {
                invoiceInfo.Approved = 1;
                invoiceInfo.DateApproved = OldPaydate;
            }
            //add discount information for conformation email
            if (HttpContext.Current.Session["DiscountDesc"] != null)
            {
                invoiceInfo.DiscountDesc = HttpContext.Current.Session["DiscountDesc"].ToString();
            }

            //if its recurring then update the values appriopiatly
            //if its one time add straight forwardly.

            if (regCart.Recurring)
            {

                invoiceInfo.InvoiceType = "Recurring";
                invoiceInfo.PayStatus = "Unpaid";
                invoiceInfo.RecurInterval = regCart.SubscriptionInterval;
                invoiceInfo.TotalOccurences = regCart.RecurringOccurances.ToString();
                DateTime tempRecurDate = GetRecurStartDate(regCart);
                invoiceInfo.InvoiceDate = tempRecurDate;
                invoiceInfo.DueDate = tempRecurDate;


            }
            else
            {
                invoiceInfo.InvoiceType = "OneTime";
                invoiceInfo.PayStatus = "Paid";
                invoiceInfo.RecurInterval = "";
                invoiceInfo.TotalOccurences = "";
                invoiceInfo.DueDate = OldPaydate;
                invoiceInfo.InvoiceDate = OldPaydate;

            }

            invoiceInfo.PortalId = PortalId;
            invoiceInfo.SubTotal = regCart.Price;

            // With a deposit and PayNow unset or "false", the product price is recorded as the
            // deposit and the subtotal covers the whole plan. Example: RecurAmount 20, 6
            // occurrences and a deposit of 50 give 170; an open-ended plan (9999) records only one
            // recurring amount.
            if (regCart.RecurDepositAmount > 0)
            {
                if ((HttpContext.Current.Session["PayNow"] == null) || (HttpContext.Current.Session["PayNow"].ToString() == "false"))
                {
                    invoiceInfo.DepositAmount = regCart.Price;
                    if (regCart.RecurringOccurances == 9999)
                    {
                        invoiceInfo.SubTotal = regCart.RecurAmount;
                    }
                    else
                    {
                        invoiceInfo.SubTotal = (regCart.RecurAmount) * (regCart.RecurringOccurances) + regCart.RecurDepositAmount;
                    }
                }
            }
            invoiceInfo.ShippingTotal = 0;
            invoiceInfo.TaxTotal = 0;
            invoiceInfo.Discount = 0;
            // Shipping, tax and discount are all set to zero just above, so the grand total equals
            // the subtotal.
            invoiceInfo.GrandTotal = invoiceInfo.SubTotal + invoiceInfo.ShippingTotal + invoiceInfo.TaxTotal - invoiceInfo.Discount;
            invoiceInfo.InvoiceNo = invoiceNo;
            invoiceInfo.DateCreated = OldPaydate;

            BillingInvoiceController invoiceCon = new BillingInvoiceController();
            // The id returned for the saved invoice links the detail line below to it.
            int invoiceID = invoiceCon.BillMgrAddInvoice(invoiceInfo);

            BillMgrInvoiceDetailInfo invoiceDetail = new BillMgrInvoiceDetailInfo();
            invoiceDetail.InvoiceID = invoiceID;
            invoiceDetail.EmployeeID = 0; //having no employee id signifies customer order who does not have employee id yet.
            invoiceDetail.DetailDate = OldPaydate;
            invoiceDetail.ProductID = regCart.ProductID;
            invoiceDetail.AdditionalInfo = regCart.ProductName;
            // A single detail line carries the whole subtotal at quantity 1, so its item total
            // matches the invoice.
            invoiceDetail.Price = invoiceInfo.SubTotal;
            invoiceDetail.Units = "Item";
            invoiceDetail.Quantity = 1;
            invoiceDetail.Taxable = false;
            invoiceDetail.Fulfilled = true;
            invoiceDetail.Paid = true;
            invoiceDetail.ItemTotal = invoiceDetail.Price * invoiceDetail.Quantity;
            invoiceCon.BillMgrAddInvoiceDetail(invoiceDetail);

            //add invoice number to update order success page
            HttpContext.Current.Session["InvoiceNo"] = invoiceInfo.InvoiceNo;

            //also add to merchant invoice seed to update.
            MerchantController merchantCon = new MerchantController();
            // Each invoice raises the portal merchant's invoice seed by one through a read and
            // then a write.
            MerchantInfo merchantInfo = merchantCon.BillMgrListMerchant(PortalId);
            merchantInfo.InvoiceSeed = merchantInfo.InvoiceSeed + 1;
            merchantCon.BillMgrUpdateMerchant(merchantInfo);
        }
        /// <summary>
        /// Ends today the customer's DNN roles that the product gave (its AddDNNRole list), when a subscription to it is
        /// cancelled: each role the customer's user holds without an end, or with an end after today, expires today.
        /// </summary>
        public static void ExpireUserRole(this RoleManager roleManager, int productID, int customerID)
        {
            RegProductsInfo product = new ProductsController().GetRegProducts(productID);
            RegCustomerInfo customer = new RegistrationController().GetCustomerByID(customerID);
            // Returns without changes if the product or customer is missing or the product grants
            // no roles.
            if (product == null || customer == null || string.IsNullOrEmpty(product.AddDNNRole))
            {
                return;
            }
            DotNetNuke.Entities.Users.UserInfo user = DotNetNuke.Entities.Users.UserController.GetUserByName(customer.PortalID, customer.DNNLogin);
            if (user == null)
            {
                return;
            }
            var roleController = new DotNetNuke.Security.Roles.RoleController();
            // Empty entries are dropped, so a trailing comma in the role list is harmless here.
            foreach (string role in product.AddDNNRole.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int roleID;
                if (!int.TryParse(role, out roleID))
                {
                    continue;
                }
                DotNetNuke.Entities.Users.UserRoleInfo userRole = roleController.GetUserRole(customer.PortalID, user.UserID, roleID);
                // Roles the user does not hold are skipped, and roles that already ended before
                // today keep their end date.
                if (userRole != null && (userRole.ExpiryDate == DotNetNuke.Common.Utilities.Null.NullDate || userRole.ExpiryDate > DateTime.Today))
                {
                    // The role keeps its original start date and gets today as its end.
                    roleController.AddUserRole(customer.PortalID, user.UserID, roleID, DotNetNuke.Security.Roles.RoleStatus.Approved, false, userRole.EffectiveDate, DateTime.Today);
                }
            }
        }
    }
}
