/*
 * When the query string carries an OrderID, looks up that invoice's header, its customer and the
 * portal's merchant. It has BillMgrInvoice build the invoice HTML, then replaces the page output
 * with that HTML converted to PDF. The store currency format is cached in
 * Session["CurrencyFormat"], where GetMyCurrency and the MyTransactions control read it. Without
 * an OrderID, the control only fills that cache and renders normally.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DotNetNuke;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Services.Log.EventLog;
    using Valvilio.DNN.Modules.BillingMgr;


    /// <summary>
    /// This Module has a BillMgrInvoice Section
    /// </summary>
    public partial class Invoice : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        private ProductController objProductsController = new ProductController();
        BillMgrRegistrationController objRegistrationController = new BillMgrRegistrationController();
        BillingInvoiceController ic = new BillingInvoiceController();
        BillMgrInvoice myInvoice = new BillMgrInvoice();
        MerchantController mc = new MerchantController();
        // Create a new EventLogController instance 

        public EventLogController objEventLog = new EventLogController();

        /// <summary>Event fired when page loads</summary>
        /// <param name="sender">Object that fired event</param>
        /// <param name="e">Eventargs</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The NumberFormatInfo is built from the culture name in the StoreCurrency setting
            // only once per session. If the setting is absent, nothing is cached and GetMyCurrency
            // returns null.
            if (Session["CurrencyFormat"] == null && Settings["StoreCurrency"] != null)
            {
                NumberFormatInfo nfi = new CultureInfo(Settings["StoreCurrency"].ToString()).NumberFormat; ;
                Session["CurrencyFormat"] = nfi;
            }
            // Without an OrderID the page renders as usual and no PDF is produced.
            if (Request.QueryString["OrderID"] != null)
            {
                string strInvoice = "BillMgrInvoice";

                string strSearchText = null;
                string strPayStatus = null;
                DateTime fromDate = new DateTime(1900, 1, 1);
                DateTime toDate = DateTime.Now;


                if (Session["SearchText"] != null)
                {
                    strSearchText = Session["SearchText"].ToString();
                }
                if (Session["PayStatus"] != null)
                {
                    strPayStatus = Session["PayStatus"].ToString();
                }

                if (Session["FromDate"] != null && Session["ToDate"] != null)
                {
                    DateTime.TryParse(Session["FromDate"].ToString(), out fromDate);
                    DateTime.TryParse(Session["ToDate"].ToString(), out toDate);
                }

                int CustomerID = 0;
                if (Session["sCustomerID"] != null)
                {
                    int.TryParse(Session["sCustomerID"].ToString(), out CustomerID);
                }


                if (strInvoice == "OrderList")
                {
                }
                else if (strInvoice == "BillMgrInvoice")
                {
                    // The OrderID text goes on unparsed; LoadBillMgrInvoiceData converts it, so a
                    // non-numeric value makes Convert.ToInt32 throw FormatException before any
                    // lookup.
                    LoadBillMgrInvoiceData(Request.QueryString["OrderID"].ToString(),strInvoice);
                }
            }
        }

       
        /// <summary>
        /// Load the Invoice Data For Order
        /// </summary>
        /// <param name="invoiceNo">Invoice Number</param>
        /// <param name="invoiceType">invoice type</param>
        /// <returns></returns>
        public string LoadBillMgrInvoiceData(string invoiceNo, string invoiceType)
        {
            // Both objects start empty. If the header lookup returns null, the customer lookup is
            // skipped and the empty customer object is passed to GenerateInvoice.
            BillMgrInvoiceInfo Invoice = new BillMgrInvoiceInfo();
            BillMgrCustomerInfo bcust = new BillMgrCustomerInfo();

           
                // get BillMgrInvoic Header
            Invoice = ic.BillMgrGetInvoice(Convert.ToInt32(invoiceNo));

            

            // get BillMgrInvoic Customer
            if (Invoice != null)
            {
                bcust = objRegistrationController.BillMgrGetCustomerByID(Invoice.CustomerID, "ValvilioRegPro");

            }

            MerchantInfo merch = mc.BillMgrListMerchant(PortalId);
            // The logo file name is appended to the portal home directory under
            // ValvilioInvoice/Images/. A null Logo leaves the path ending at that folder.
            string logoFile = PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" + Convert.ToString(merch.Logo);
            string logopath = string.Format("http://{0}:{1}{2}", Request["SERVER_NAME"], Request["SERVER_PORT"], logoFile);

            string invoice = myInvoice.GenerateInvoice(PortalId, bcust, Invoice, UserInfo, merch, logopath, "Invoice Template", "ValvilioRegPro");
            // PopInvoice clears the response, writes the PDF and ends the response.
            PopInvoice(invoice);

            return invoice;
        }
        /// <summary>
        /// Pop the Billing Invoice   
        /// </summary>
        /// <param name="invoiceHTML"></param>
        public void PopInvoice(string invoiceHTML)
        {
            // Empty or null HTML writes nothing, so the normal page output is kept.
            if (!string.IsNullOrEmpty(invoiceHTML))
            {
                try
                {
                    // Only the exact lowercase <br> tag is rewritten to the self-closed form
                    // before PDF conversion.
                    invoiceHTML = invoiceHTML.Replace("<br>", "<br />");
                    // Clearing headers and buffered content keeps any already-rendered page markup
                    // out of the binary PDF body.
                    Response.Clear();
                    Response.ClearHeaders();
                    Response.ClearContent();
                    Response.ContentType = "application/pdf";

                    PDFUtility objPDF = new PDFUtility();
                    Byte[] PDF = objPDF.GetPDFFromHtml(invoiceHTML);

                    // Content-Length is the PDF byte count, so the header matches exactly what
                    // BinaryWrite sends.
                    Response.AppendHeader("Content-Length", PDF.Length.ToString());
                    Response.BinaryWrite(PDF);
                    Response.Flush();
                    Response.End(); 
                }
                catch (Exception exc)
                {
                    // The message and stack trace are logged as two separate admin alerts with
                    // user id -1. The rethrow then hands the exception on to the page's normal
                    // error handling.
                    objEventLog.AddLog("AdminInvoice PDF Error ", exc.Message, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    objEventLog.AddLog("AdminInvoice PDF Stack ", exc.StackTrace, PortalSettings, -1, EventLogController.EventLogType.ADMIN_ALERT);
                    throw;
                }
            }


        }
     

        /// <summary>get the currancy format from the dnn portal</summary>
        /// <return>NumberFormatInfo of the store currency i.e. $</return>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // Returns null when nothing is cached; a different object type under that key throws
            // InvalidCastException.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Get the settings
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool GetSettingsValue(string key)
        {
            // Returns false for an empty key, a missing setting or text that bool.TryParse
            // rejects; "True" or "true" gives true.
            bool output = false;
            if (!string.IsNullOrEmpty(key))
                if (Settings[key] != null)
                    bool.TryParse(Settings[key].ToString(), out output);
            return output;
        }
    }

}
