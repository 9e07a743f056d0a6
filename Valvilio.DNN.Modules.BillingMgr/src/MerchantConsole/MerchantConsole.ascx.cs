/*
 * Drives a merchant dashboard control. Every request renders a Razor admin menu into a placeholder
 * and calls UseLicense; only the first load binds the dashboard. BindGraph takes the date range
 * from the two text boxes, falling back to the last 365 days. It fills the public chart fields,
 * registers the DrawChart startup script and writes totals into labels. The Filter and Clear
 * buttons rebind through BindGraph, and currency text uses a NumberFormatInfo held in Session.
 */
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Security;
using DotNetNuke.Services.Localization;
using Valvilio.Modules.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valvilio.DNN.Modules.BillingMgr;
using System.Data;
using DotNetNuke.Web.Razor;
using System.IO;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class MerchantConsole : ValvilioModuleBase, DotNetNuke.Entities.Modules.IActionable
    {

        /// <summary>
        /// BindGraph sets these as quoted array literals, so months Jan and Feb become
        /// "['Jan','Feb']".
        /// </summary>
        public string ChartLabels;
        public string ChartData1;
        public string ChartData2;
        public string ChartData3;
        public string ChartData4;

        /// <summary>
        /// Adds the BillingManager flag to whatever flags the base class reports.
        /// </summary>
        protected override ValvilioModuleFlags ModuleFlags
        {
            get
            {
                return ValvilioModuleFlags.BillingManager | base.ModuleFlags;
            }
        }

        /// <summary>
        /// Builds a new collection on each get, holding one "Manage License" action that links to
        /// the ManageLicense edit view and needs Edit access.
        /// </summary>
        public ModuleActionCollection ModuleActions
        {
            get
            {
                var actions = new ModuleActionCollection {
                    {GetNextActionID(), "Manage License", ModuleActionType.AddContent
                    , string.Empty, string.Empty,
                    EditUrl("ManageLicense"), false, SecurityAccessLevel.Edit, true, true}
                };
                return actions;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, because controls added in code are not kept across requests
            // and must be added again each time.
            RazorEngine _razor = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            StringWriter sw = new StringWriter();
            _razor.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));

            // Postbacks skip this; the button handlers rebind instead.
            if (!Page.IsPostBack)
            {
                BindGraph(DateTime.Now.AddDays(-365), DateTime.Now);
            }

            UseLicense();
        }
                
        /// <summary>
        /// Both arguments are always replaced: each date comes from its text box when one is filled
        /// in, otherwise from the default.
        /// </summary>
        private void BindGraph(DateTime fromDate, DateTime toDate)
        {
           
                if (!String.IsNullOrEmpty(txtFromDate.Value))
                {
                    // Parsing follows the server culture; text that does not parse falls back
                    // to the default date and shows a message.
                    if (!DateTime.TryParse(txtFromDate.Value, out fromDate))
                    {
                        fromDate = DateTime.Now.AddDays(-365);
                        DotNetNuke.UI.Skins.Skin.AddModuleMessage(this, "The from date is not a valid date.", DotNetNuke.UI.Skins.Controls.ModuleMessage.ModuleMessageType.RedError);
                    }
                }
                else
                {
                    fromDate = DateTime.Now.AddDays(-365);
                }

                // Mirrors the from-date handling, with now as the fallback.
                if (!String.IsNullOrEmpty(txtToDate.Value))
                {
                    if (!DateTime.TryParse(txtToDate.Value, out toDate))
                    {
                        toDate = DateTime.Now;
                        DotNetNuke.UI.Skins.Skin.AddModuleMessage(this, "The to date is not a valid date.", DotNetNuke.UI.Skins.Controls.ModuleMessage.ModuleMessageType.RedError);
                    }
                }
                else
                {
                    toDate = DateTime.Now;
                }
                
            // The first table must have Month, TotalSales, InvoiceCount, SentCount, PaidCount and
            // UnpaidCount columns, one row per chart point.
            DataSet ds = ic.DashboardReport(PortalId, fromDate, toDate);

            //----------- Chart setup ---------------
            string[] o = ds.Tables[0].AsEnumerable().Select(r => r.Field<string>("Month")).ToArray();
            // Joining and then swapping commas for quote-comma-quote wraps each value in quotes.
            // An empty table gives "['']".
            string yo = string.Join(",", o);
            ChartLabels = "['" + yo.Replace(",", "','") + "']";

            int[] o1 = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>("InvoiceCount")).ToArray();
            string yo1 = string.Join(",", o1);
            // Counts are quoted as strings too, so 3 and 5 give "['3','5']".
            ChartData1 = "['" + yo1.Replace(",", "','") + "']";

            int[] o2 = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>("SentCount")).ToArray();
            string yo2 = string.Join(",", o2);
            ChartData2 = "['" + yo2.Replace(",", "','") + "']";

            int[] o3 = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>("PaidCount")).ToArray();
            string yo3 = string.Join(",", o3);
            ChartData3 = "['" + yo3.Replace(",", "','") + "']";

            int[] o4 = ds.Tables[0].AsEnumerable().Select(r => r.Field<int>("UnpaidCount")).ToArray();
            string yo4 = string.Join(",", o4);
            ChartData4 = "['" + yo4.Replace(",", "','") + "']";

            // The fixed key "load" means a second registration in the same request is ignored.
            Page.ClientScript.RegisterStartupScript(this.GetType(), "load", "<script type=\"text/javascript\">\n" + "DrawChart();\n" + "</script>");
            // Uses the current culture's short date pattern.
            lblChartTitle.Text = "(" + fromDate.ToString("d") + " - " + toDate.ToString("d") + ")";



            // A new DataView has an empty RowFilter, so each Compute below sums every row.
            DataView dv = new DataView(ds.Tables[0]);
            DataTable dt = ds.Tables[0];

            object sumTotal = 0;
            object sumCopyObj = 0;
            object sumSentObj = 0;
            object sumPaidObj = 0;
            object sumUnpaidObj = 0;
            
            // With no rows, Compute returns DBNull, which is why the count check below writes
            // zeros itself.
            sumTotal = dt.Compute("Sum (TotalSales)", dv.RowFilter);
            sumCopyObj = dt.Compute("Sum (InvoiceCount)", dv.RowFilter);
            sumSentObj = dt.Compute("Sum (SentCount)", dv.RowFilter);
            sumPaidObj = dt.Compute("Sum (PaidCount)", dv.RowFilter);
            sumUnpaidObj = dt.Compute("Sum (UnpaidCount)", dv.RowFilter);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // If Session has no format, the provider is null and the current culture's
                // currency format is used.
                lblTotal.Text = string.Format(GetMyCurrency(), "{0:c}", sumTotal);
                lblTotalCount.Text = sumCopyObj.ToString();
                lblSent.Text = sumSentObj.ToString();
                lblPaid.Text = sumPaidObj.ToString();
                lblUnpaid.Text = sumUnpaidObj.ToString();
            }
            else
            {
                lblTotal.Text = string.Format(GetMyCurrency(), "{0:c}", 0m);
                lblTotalCount.Text = "0";
                lblSent.Text = "0";
                lblPaid.Text = "0";
                lblUnpaid.Text = "0";
            }
        }
        
        /// <summary>
        /// One controller instance serves every call made by this control instance.
        /// </summary>
        BillingInvoiceController ic = new BillingInvoiceController();
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            // The arguments are replaced inside BindGraph by the text box values.
            BindGraph(DateTime.Now.AddDays(-365), DateTime.Now);
        }

        protected void btnClearFilters_Click(object sender, EventArgs e)
        {
            // The boxes must be emptied before BindGraph runs, so that it falls back to the
            // default range.
            txtFromDate.Value = "";
            txtToDate.Value = "";
            DateTime fromDate = DateTime.Now.AddDays(-365); DateTime toDate = DateTime.Now;
            lblChartTitle.Text = "Date Range Selected: " + fromDate.ToString("d") + " - " + toDate.ToString("d");
            BindGraph(DateTime.Now.AddDays(-365), DateTime.Now);
        }

        /// <summary>
        /// Collects the request host, the install date and the licenses for this host and portal,
        /// then passes them to the two-argument UseLicense.
        /// </summary>
        private void UseLicense()
        {
            string host = Request.Url.Host;
            DateTime installDate = BillMgrRegistrationController.GetInstallDate();
            IEnumerable<string> listLicense = BillMgrRegistrationController.ListLicense(host, PortalId);
            UseLicense(listLicense, installDate);
        }

        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // Returns null when the Session entry is missing, and the cast throws if it holds
            // another type.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        public string FormatCurrency(object str)
        {
            return string.Format(GetMyCurrency(), "{0:c}", str);
        }
        
        /// <summary>
        /// Returns false for an empty key, a missing setting or text that bool.TryParse rejects;
        /// "True" and "true" both give true.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(key) && (Settings[key] != null))
            {
                bool.TryParse(Settings[key].ToString(), out result);
            }

            return result;
        }

    }
}
