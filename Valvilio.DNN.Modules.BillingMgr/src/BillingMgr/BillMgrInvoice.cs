/*
 * Renders one invoice as HTML by filling a culture-specific invoice template with placeholder
 * values. GenerateInvoice loads the template, finds the detail table, and copies its last row once
 * per invoice detail line, filling product, quantity and price tokens. It then fills customer,
 * billing, totals, logo and order tokens across the whole document. Amounts are formatted with the
 * currency format stored in the session by GetMyCurrency. Any failure is logged to the event log
 * and produces an empty string, so callers must treat "" as "no invoice".
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.BillingMgr    
{
    public sealed class BillMgrInvoice 
    {         
        /// <summary>
        /// Supplies the invoice template and the invoice's detail rows.
        /// </summary>
        BillingInvoiceController ic = new BillingInvoiceController();
        /// <summary>
        /// Resolves the product behind each detail row, one lookup per row.
        /// </summary>
        ProductController pc = new ProductController();

        public BillMgrInvoice() 
        {
            
        }

        #region Manage Invoice

        /// <summary>
        /// Runs only inside a web request with session state, because every amount is formatted
        /// through GetMyCurrency. portalID, templateType and the current culture select the
        /// template, and invoice.InvoiceID with integrationType selects the detail rows. ui is not
        /// read here. The result is the filled HTML, or "" when anything throws.
        /// </summary>
        public string GenerateInvoice(int portalID, BillMgrCustomerInfo customer,
                        BillMgrInvoiceInfo invoice, DotNetNuke.Entities.Users.UserInfo ui, MerchantInfo MerchInfo, string logo, string templateType, string integrationType)
        {
            try
            {
                InvoiceTemplateInfo template = null;
                // The template is keyed on CurrentCulture.Name, so the request's thread culture
                // decides which language variant is used.
                template = ic.GetInvoiceTemplate(templateType, portalID, System.Globalization.CultureInfo.CurrentCulture.Name);

                // A missing template is raised inside the try, so it ends up logged by the catch
                // below and the caller gets "".
                if (template == null)
                {
                    throw (new Exception("Invoice " + templateType + " " +
                        System.Globalization.CultureInfo.CurrentCulture.Name + " not available."));
                }

                #region Order Detail

                // Finds the marker class, walks back to the "<table" that opens its element and
                // forward to the next "</table>"; the +8 keeps the closing tag. A template without
                // the marker gives index -1 here, and the later index arithmetic throws into the
                // catch.
                int detailStart = template.Template.IndexOf("class=\"detailtable\"");
                int tableDetStart = template.Template.LastIndexOf("<table", detailStart - 1);
                int tableDetEnd = template.Template.IndexOf("</table>", detailStart);
                string orderDetail = template.Template.Substring(tableDetStart, tableDetEnd - tableDetStart + 8);

                int rowStart = orderDetail.IndexOf("class=\"detailrow\"");
                // The last <tr> ... </tr> in the detail table is treated as the row template (+5
                // keeps "</tr>"); everything before it, such as header rows, is kept once as the
                // prefix and everything after it as the suffix.
                int orderRowStart = orderDetail.LastIndexOf("<tr");
                int orderRowEnd = orderDetail.LastIndexOf("</tr>", orderDetail.Length - 1);
                string orderRow = orderDetail.Substring(orderRowStart, orderRowEnd - orderRowStart + 5);
                string orderDetailStart = orderDetail.Substring(0, orderRowStart);
                string orderDetailEnd = orderDetail.Substring(orderRowEnd + 5);

                System.Text.StringBuilder newOrderDetail = new System.Text.StringBuilder();
                newOrderDetail.Append(orderDetailStart);

                // Each detail row must carry ProductID, Quantity, Price and ItemTotal columns;
                // zero rows leave the table with only its prefix and suffix.
                DataTable orderDetails = ic.BillMgrListInvoiceDetail(invoice.InvoiceID, integrationType).Tables[0];
                decimal totalQt = 0m;
                decimal qt = 0m;

                foreach (DataRow row in orderDetails.Rows)
                {
                    // Each line starts from a fresh copy of the row template so tokens filled for
                    // one product never carry into the next.
                    string strLine = orderRow;

                    BillMgrProductInfo item = pc.BillMgrGetProduct(Convert.ToInt32(row["ProductID"]), integrationType);

                    strLine = strLine.Replace("[PRODUCTNAME]", item.ProductName);
                    strLine = strLine.Replace("[PRODUCTDESCRIPTION]", item.Description);
                    // Convert.ToInt32 rounds a fractional quantity to the nearest even integer:
                    // 1.5 shows as 2, 2.5 as 2.
                    strLine = strLine.Replace("[QUANTITY]", Convert.ToInt32(row["Quantity"]).ToString());

                    // The DBNull branch still replaces the token, so no raw [UNITCOST] is left in
                    // the row.
                    if (row["Price"] != DBNull.Value)
                    {
                        strLine = strLine.Replace("[UNITCOST]", string.Format(GetMyCurrency(), "{0:c}", Convert.ToDecimal(row["Price"].ToString())));
                    }
                    else
                    {
                        strLine = strLine.Replace("[UNITCOST]", string.Format(GetMyCurrency(), "{0:c}", "0"));
                    }
                    qt = 0m;
                    // A quantity that fails to parse leaves qt at 0, so that row adds nothing to
                    // [TOTALQUANTITY].
                    decimal.TryParse(row["Quantity"].ToString(), out qt);
                    totalQt += qt;

                    if (row["ItemTotal"] != DBNull.Value)
                    {
                        strLine = strLine.Replace("[LINETOTAL]", string.Format(GetMyCurrency(), "{0:c}", Convert.ToDecimal(row["ItemTotal"].ToString())));
                    }
                    else
                    {
                        strLine = strLine.Replace("[LINETOTAL]", string.Format(GetMyCurrency(), "{0:c}", "0"));
                    }
                    
                    newOrderDetail.Append(strLine);
                }

                newOrderDetail.Append(orderDetailEnd);
                // Swaps the original table text for the expanded one; Replace affects every
                // identical copy of that table text in the template.
                template.Template = template.Template.Replace(orderDetail, newOrderDetail.ToString());
                #endregion

                #region Company Address

                // With a null customer, all customer and billing tokens stay in the output
                // unreplaced.
                if (customer != null)
                {
                    template.Template = template.Template.Replace("[CUSTOMERCOMPANYNAME]", HttpUtility.HtmlEncode(customer.CompanyName));
                    template.Template = template.Template.Replace("[CUSTOMERFIRSTNAME]", HttpUtility.HtmlEncode(customer.FirstName));
                    template.Template = template.Template.Replace("[CUSTOMERLASTNAME]", HttpUtility.HtmlEncode(customer.LastName));
                    template.Template = template.Template.Replace("[CUSTOMERADDRESS1]", HttpUtility.HtmlEncode(customer.Address1));
                    template.Template = template.Template.Replace("[CUSTOMERADDRESS2]", HttpUtility.HtmlEncode(customer.Address2));                    
                    template.Template = template.Template.Replace("[CUSTOMERCITY]", HttpUtility.HtmlEncode(customer.City));
                    template.Template = template.Template.Replace("[CUSTOMERZIP]", HttpUtility.HtmlEncode(customer.Zip));
                    
                    template.Template = template.Template.Replace("[CUSTOMERSTATE]", HttpUtility.HtmlEncode(customer.State));
                    template.Template = template.Template.Replace("[CUSTOMERCOUNTRY]", HttpUtility.HtmlEncode(customer.Country));                    
                    template.Template = template.Template.Replace("[CUSTOMERPHONE]", HttpUtility.HtmlEncode(customer.WorkPhone));
                    template.Template = template.Template.Replace("[CUSTOMEREMAIL]", HttpUtility.HtmlEncode(customer.Email));
                
                }

                #endregion
                 
                #region Billing Address
                if (customer != null)
                {
                    template.Template = template.Template.Replace("[BILLINGNAME]", HttpUtility.HtmlEncode(customer.FirstName + " " + customer.LastName));
                    template.Template = template.Template.Replace("[BILLINGADDRESS]", HttpUtility.HtmlEncode(customer.Address1));
                    template.Template = template.Template.Replace("[BILLINGZIP]", HttpUtility.HtmlEncode(customer.Zip));
                    template.Template = template.Template.Replace("[BILLINGCITY]", HttpUtility.HtmlEncode(customer.City));
                    template.Template = template.Template.Replace("[BILLINGSTATE]", HttpUtility.HtmlEncode(customer.State));
                    template.Template = template.Template.Replace("[BILLINGCOUNTRY]", HttpUtility.HtmlEncode(customer.Country));
                    // Payment account details are always blanked, never printed.
                    template.Template = template.Template.Replace("[BILLINGPAYMENTTYPE]", "");
                    template.Template = template.Template.Replace("[BILLINGACCOUNTNUMBER]", "");
                    template.Template = template.Template.Replace("[BILLINGROUTINGNUMBER]", "");
                    template.Template = template.Template.Replace("[BILLINGBANKNAME]", "");
                     
                }                 
                #endregion
                 
                // The quantity sum is rounded only at the end: detail quantities 1.5 and 1 give
                // 2.5, shown as "2" under round-to-even.
                template.Template = template.Template.Replace("[TOTALQUANTITY]", Convert.ToInt32(totalQt).ToString());
                template.Template = template.Template.Replace("[SUBTOTAL]", string.Format(GetMyCurrency(), "{0:c}", invoice.SubTotal));
                template.Template = template.Template.Replace("[DISCOUNT]", string.Format(GetMyCurrency(), "{0:c}", invoice.Discount));
                template.Template = template.Template.Replace("[SHIPPINGTOTAL]", string.Format(GetMyCurrency(), "{0:c}", invoice.ShippingTotal));
                template.Template = template.Template.Replace("[TAXTOTAL]", string.Format(GetMyCurrency(), "{0:c}", invoice.TaxTotal));
                template.Template = template.Template.Replace("[ORDERTOTAL]", string.Format(GetMyCurrency(), "{0:c}", invoice.GrandTotal));
                // Payment total and balance are always rendered as zero amounts.
                template.Template = template.Template.Replace("[PAYMENTTOTAL]", string.Format(GetMyCurrency(), "{0:c}", 0));
                template.Template = template.Template.Replace("[BALANCE]", string.Format(GetMyCurrency(), "{0:c}", 0));
 
                // The logo string is inserted without HTML encoding and only when merchant info is
                // given; otherwise [LOGO] remains.
                if (MerchInfo != null)
                {
                    template.Template = template.Template.Replace("[LOGO]", logo);
                }
                 
                template.Template = template.Template.Replace("[ORDERID]", invoice.InvoiceNo);
                // 1 Jan 1900 is treated as "no date" and printed as an empty field.
                if (invoice.InvoiceDate == new DateTime(1900, 1, 1))
                {
                    template.Template = template.Template.Replace("[ORDERDATE]", "");
                }
                else
                {
                    // A NumberFormatInfo carries no date patterns, so the short date ("d") pattern
                    // comes from the current culture.
                    template.Template = template.Template.Replace("[ORDERDATE]", invoice.InvoiceDate.ToString("d", GetMyCurrency()));
                }
                template.Template = template.Template.Replace("[ORDERSTATUS]", invoice.PayStatus);
                // Instructions and shipping tokens are always cleared.
                template.Template = template.Template.Replace("[SPECIALINSTRUCTIONS]", "");
                template.Template = template.Template.Replace("[SHIPMETHOD]", "");
                template.Template = template.Template.Replace("[TRACKINGNUMBER]", "");
                template.Template = template.Template.Replace("[SHIPDATE]", "");

                return template.Template;
            }
            catch (Exception e)
            {
                // Message and stack trace are written as two separate admin alerts; the exception
                // is not rethrown.
                DotNetNuke.Framework.ServiceLocator<DotNetNuke.Services.Log.EventLog.IEventLogController, DotNetNuke.Services.Log.EventLog.EventLogController>.Instance.AddLog("Error ", e.Message, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
                DotNetNuke.Framework.ServiceLocator<DotNetNuke.Services.Log.EventLog.IEventLogController, DotNetNuke.Services.Log.EventLog.EventLogController>.Instance.AddLog("StackTrace ", e.StackTrace, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
            }
            // Reached only after an exception, so "" signals failure.
            return "";
        }

        #endregion


        /// <summary>
        /// Reads the NumberFormatInfo stored under the session key "CurrencyFormat". A missing
        /// entry returns null, and string.Format with a null provider falls back to the current
        /// culture. A value of another type makes the cast throw. Without an HttpContext, the call
        /// throws as well.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            NumberFormatInfo theCurrency = (NumberFormatInfo)HttpContext.Current.Session["CurrencyFormat"];
            return theCurrency;
        }

        
    }
}
