/*
 * Serves a billing-manager invoice as a PDF download. On load the page stores the store currency's
 * number format in session. When the query string has both OrderID and Type equal to
 * "BillMgrInvoice", it passes the OrderID to LoadBillMgrInvoiceData. That method fetches the
 * invoice, its customer and the portal's merchant, then builds an absolute logo URL. It renders
 * HTML through GenerateInvoice and hands it to PopInvoice, which converts it to PDF and writes it
 * straight to the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using DotNetNuke.Common;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using Valvilio.DNN.Modules.BillingMgr;
using System.Globalization;
using System.IO.Compression;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class Invoice : PortalModuleBase
    {
        readonly ProductController objProductsController = new ProductController();
        readonly BillMgrRegistrationController objRegistrationController = new BillMgrRegistrationController();

        readonly BillingInvoiceController ic = new BillingInvoiceController();
        readonly BillMgrInvoice myInvoice = new BillMgrInvoice();
        readonly MerchantController mc = new MerchantController();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The format is built only once per session, so later loads keep the old format even
            // if StoreCurrency changes. A culture name that CultureInfo does not recognise throws
            // here.
            if (Session["CurrencyFormat"] == null)
            {
                if (Settings["StoreCurrency"] != null)
                {
                    CultureInfo ci = new CultureInfo(Settings["StoreCurrency"].ToString());
                    var ni = ci.NumberFormat;
                    Session["CurrencyFormat"] = ni;
                }
            }
            // A request without OrderID, or without Type, returns before any session value is
            // read.
            if (Request.QueryString["OrderID"] != null)
            {
                string pageType = "StoreInvoice";
                if (Request.QueryString["Type"] == null)
                {
                    return;
                }
                pageType = Request.QueryString["Type"].ToString();
                string searchText = null;
                string payStatus = null;
                if (Session["SearchText"] != null)
                {
                    searchText = Session["SearchText"].ToString();
                }
                if (Session["PayStatus"] != null)
                {
                    payStatus = Session["PayStatus"].ToString();
                }
                DateTime fromDate = new DateTime(1900, 1, 1);
                DateTime toDate = DateTime.Now;
                if ((Session["FromDate"] != null) && (Session["ToDate"] != null))
                {
                    DateTime.TryParse(Session["FromDate"].ToString(), out fromDate);
                    DateTime.TryParse(Session["ToDate"].ToString(), out toDate);
                }
                int customerId = 0;
                if (Session["sCustomerID"] != null)
                {
                    int.TryParse(Session["sCustomerID"].ToString(), out customerId);
                }
                // Only "BillMgrInvoice" produces output. "OrderList" falls through to the end, and
                // any other Type returns, both with nothing written.
                if (pageType != "OrderList")
                {
                    if (pageType == "BillMgrInvoice")
                    {
                        LoadBillMgrInvoiceData(Request.QueryString["OrderID"].ToString(), pageType);
                        return;
                    }
                    else
                    {
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// When no invoice matches, the customer stays a new empty BillMgrCustomerInfo, and the
        /// null invoice is still passed to GenerateInvoice.
        /// </summary>
        public string LoadBillMgrInvoiceData(string invoiceNo, string invoiceType)
        {
            BillMgrInvoiceInfo theInvoice = new BillMgrInvoiceInfo();
            BillMgrCustomerInfo theBillMgrCustomer = new BillMgrCustomerInfo();

            theInvoice = ic.BillMgrGetInvoice(invoiceNo);

            if (theInvoice != null)
            {
                // The customer is always looked up with "Standalone", whatever GetIntegrationType
                // returns for the template call below.
                theBillMgrCustomer=objRegistrationController.BillMgrGetCustomerByID(theInvoice.CustomerID, "Standalone");
            }


            var theMerchant = mc.BillMgrListMerchant(PortalId);

            string logoUrl1 = PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" +
                              Convert.ToString(theMerchant.Logo);

            // The scheme is always http and the port is always written out, even when it is 80.
            // This turns the site-relative logo path into an absolute URL.
            string logoUrl = string.Format("http://{0}:{1}{2}", Request["SERVER_NAME"], Request["SERVER_PORT"],
                logoUrl1);

            // "Invoice Template" is the template name that the InvoiceTemplate screen stores per
            // portal and language.
            string invoiceHTML = myInvoice.GenerateInvoice(PortalId,
                theBillMgrCustomer,
                theInvoice,
                UserInfo,
                theMerchant,
                logoUrl, "Invoice Template",
                GetIntegrationType());

           PopInvoice(invoiceHTML);
           return invoiceHTML;
        }

        /// <summary>
        /// Null or empty HTML writes nothing, so the page renders normally.
        /// </summary>
        public void PopInvoice(string invoiceHTML)
        {
            if (!string.IsNullOrEmpty(invoiceHTML))
            {
                try
                {
                    // Only the exact lowercase "<br>" is rewritten, into its self-closing form,
                    // before conversion.
                    invoiceHTML = invoiceHTML.Replace("<br>", "<br />");
                    // Clearing first discards anything the page has already buffered, so the
                    // response carries only the PDF bytes.
                    Response.Clear();
                    Response.ClearHeaders();
                    Response.ClearContent();
                    Response.ContentType = "application/pdf";
                    var myPDFUtility = new PDFUtility();
                    byte[] pdf = myPDFUtility.GetPDFFromHtml(invoiceHTML);
                    Response.AppendHeader("Content-Length", pdf.Length.ToString());
                    Response.BinaryWrite(pdf);
                   
                    Response.Flush();
                    // Ending the response stops the page lifecycle, so no page markup is appended
                    // after the PDF.
                    Response.End();
                }
                catch (Exception ex)
                {
                    // The message and the stack trace go in as two separate host alerts, and the
                    // bare throw keeps the original stack.
                    var objEventLog = DotNetNuke.Services.Log.EventLog.EventLogController.Instance;
                    objEventLog.AddLog("AdminInvoice PDF Error ", ex.Message, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.HOST_ALERT);
                    objEventLog.AddLog("AdminInvoice PDF Stack ", ex.StackTrace, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.HOST_ALERT);
                    throw;
                }
                

            }



        }



        /// <summary>
        /// Returns "Standalone" when the module has no BillingMgrIntegration setting.
        /// </summary>
        private string GetIntegrationType()
        {
            string integrationType = "Standalone";
            if ((Settings["BillingMgrIntegration"]) != null)
            {
                integrationType = Settings["BillingMgrIntegration"].ToString();
            }
            return integrationType;
        }

        /// <summary>
        /// Returns null when Page_Load cached nothing, for example when StoreCurrency is unset. The
        /// cast throws if the session value has another type.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Returns false for an empty key, a missing setting, or text that bool.TryParse rejects,
        /// such as "yes". Both "True" and "true" give true.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool result = false;
            if (!(string.IsNullOrEmpty(key)))
            {
                if (Settings[key] != null)
                {
                    bool.TryParse(Settings[key].ToString(), out result);
                }
            }
            return result;
        }
    }
}
