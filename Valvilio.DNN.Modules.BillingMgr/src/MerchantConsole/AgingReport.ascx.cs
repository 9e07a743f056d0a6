/*
 * Renders a paged aging report of customer balances for billing admins and runs bulk collection
 * actions on the rows they tick. BindAccountStatement loads one page from the billing controller,
 * totals each aging bucket for that page, and binds the grid. RowDataBound then turns the raw
 * amounts into currency text in the portal culture. btnSubmit_Click reads that same label text
 * back for each checked row to send a templated email, build a CSV line or open a Zendesk ticket,
 * and records an activity log entry per row. Sort order, current page and selected count live in
 * labels and hidden form fields that persist across postbacks.
 */
using CsvExtensionMethods;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valvilio.DNN.Modules.BillingMgr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    /// <summary>
    /// Module control behind the aging report page; every grid action rebinds through
    /// BindAccountStatement.
    /// </summary>
    public class AgingReport : Valvilio.Modules.Common.ValvilioModuleBase
    {
        #region Controls
        protected PlaceHolder phAdminMenu;
        protected TextBox txtSearch;
        protected LinkButton btnFilter;
        protected LinkButton btnClearFilters;
        protected Label lblMessage;
        protected Label lblCurrSortOrder;
        protected GridView grdAccountStatement;
        protected Label lblSelectedRecords;
        protected DropDownList ddlAction;
        protected LinkButton btnSubmit;
        protected Label lblCurrPageIndex;
        protected HiddenField hdnTags;
        protected HiddenField hdnNotes;
        protected LinkButton btnSubmitZendesk;
        #endregion

        #region Variables Declaration
        /// <summary>
        /// Rows requested per page; passed straight to DashboardAgingReport as the page size.
        /// </summary>
        protected int _pageSize = 10;
        protected NumberFormatInfo _myCurrency;
        /// <summary>
        /// Record count across all pages, taken from the first returned row, or 0 when the page is
        /// empty.
        /// </summary>
        protected int _invoicesCount;
        /// <summary>
        /// The seven bucket totals below are currency strings rebuilt on every bind; they stay
        /// empty until the first bind on a request.
        /// </summary>
        public string futureTotal = string.Empty;
        public string currentTotal = string.Empty;
        public string oneMonthTotal = string.Empty;
        public string twoMonthsTotal = string.Empty;
        public string threeMonthsTotal = string.Empty;
        public string threeMonthsPlusTotal = string.Empty;
        public string overdueTotal = string.Empty;
        /// <summary>
        /// Subject and body are loaded from the email template again for each selected row, so
        /// placeholders are replaced fresh for every customer.
        /// </summary>
        string emailValvilioUserSubject = "";
        string emailValvilioUserBody = "";
        MerchantController mc = new MerchantController();
        BillingInvoiceController BillInvCtrl = new BillingInvoiceController();
        BillMgrRegistrationController rc = new BillMgrRegistrationController();
        EmailTemplateController objEmailCon = new EmailTemplateController();
        #endregion

        /// <summary>
        /// Kept in view state so it survives postbacks.
        /// </summary>
        public string Filter
        {
            get
            {
                object o = ViewState["Filter"];
                // A missing or null entry reads as "ALL", so assigning null is how btnClearFilters
                // resets it.
                return o == null ? "ALL" : Convert.ToString(o);
            }
            set { ViewState["Filter"] = value; }
        }

        /// <summary>
        /// OnInit runs before Page_Load and the grid events, so _myCurrency is ready for every
        /// currency format on this request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // All amounts use the portal's culture, not the server's; for example en-US formats
            // 1234.5 as $1,234.50.
            var cultureInfo = new CultureInfo(PortalSettings.CultureCode);
            _myCurrency = cultureInfo.NumberFormat;
        }

        /// <summary>
        /// Gates access, adds the admin menu, and binds the grid on first load or when client-side
        /// pagination posts back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //check admin role
            if (!UserInfo.IsInRole("BillMgrAdmin"))
            {
                // Response.Redirect with one argument ends the response, so users without the
                // BillMgrAdmin role never reach the binding below.
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            }

            // Administrators get the menu rendered from a Razor view and HTML-decoded before it is
            // inserted as a literal.
            if (RoleManager.IsAdministrator())
            {
                DotNetNuke.Web.Razor.RazorEngine r = new DotNetNuke.Web.Razor.RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
                StringWriter sw = new StringWriter();
                r.Render(sw);
                // The rendered text is decoded before it goes into the page as raw markup.
                phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));
            }

            // Other postbacks (sort, filter, submit) rebind from their own handlers, so only the
            // first load binds here.
            if (!Page.IsPostBack)
            {
                BindAccountStatement("DNNLogin", "ASC");
            }
            else
            {
                // A pager postback rebinds with the default DNNLogin ascending sort, and the page
                // number comes from hdnCurrPageIndex.
                if (Request.Form["__EVENTTARGET"] == "btnChangePagination")
                {
                    BindAccountStatement("DNNLogin", "ASC");
                }
            }
        }

        /// <summary>
        /// Loads the requested page, computes the bucket totals and binds the grid; callers pass
        /// the sort field and direction.
        /// </summary>
        void BindAccountStatement(string sortField = "DNNLogin", string sortOrder = "ASC")
        {
            // Reads the page number posted by the client pager, defaulting to 1 when the field is
            // absent or empty; it is echoed into lblCurrPageIndex.
            int pageNumber = Convert.ToInt32(!string.IsNullOrEmpty(Request.Form["hdnCurrPageIndex"]) ? Request.Form["hdnCurrPageIndex"] : "1");
            lblCurrPageIndex.Text = pageNumber.ToString();
            // Search text and portal go to the query along with paging and sorting; Tables[0]
            // holds the page rows plus a TotalRecords column.
            DataSet ds = BillInvCtrl.DashboardAgingReport(pageNumber, _pageSize, sortField, sortOrder, txtSearch.Text, PortalSettings.PortalId);

            decimal futureGrandTotal = 0;
            decimal currentGrandTotal = 0;
            decimal oneMonthGrandTotal = 0;
            decimal twoMonthsGrandTotal = 0;
            decimal threeMonthsGrandTotal = 0;
            decimal threeMonthsPlusGrandTotal = 0;
            decimal overdueGrandTotal = 0;

            // Sums cover only the rows on the current page, and DBNull cells count as zero. For
            // example, OneMonth values 100, null and 25.50 give 125.50.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                futureGrandTotal += dr["Future"] != DBNull.Value ? Convert.ToDecimal(dr["Future"]) : 0;
                currentGrandTotal += dr["CurrentBill"] != DBNull.Value ? Convert.ToDecimal(dr["CurrentBill"]) : 0;
                oneMonthGrandTotal += dr["OneMonth"] != DBNull.Value ? Convert.ToDecimal(dr["OneMonth"]) : 0;
                twoMonthsGrandTotal += dr["TwoMonths"] != DBNull.Value ? Convert.ToDecimal(dr["TwoMonths"]) : 0;
                threeMonthsGrandTotal += dr["ThreeMonths"] != DBNull.Value ? Convert.ToDecimal(dr["ThreeMonths"]) : 0;
                threeMonthsPlusGrandTotal += dr["ThreeMonthsPlus"] != DBNull.Value ? Convert.ToDecimal(dr["ThreeMonthsPlus"]) : 0;
                overdueGrandTotal += dr["Overdue"] != DBNull.Value ? Convert.ToDecimal(dr["Overdue"]) : 0;
            }

            // Formatted with the portal culture from OnInit.
            futureTotal = futureGrandTotal.ToString("C", _myCurrency);
            currentTotal = currentGrandTotal.ToString("C", _myCurrency);
            oneMonthTotal = oneMonthGrandTotal.ToString("C", _myCurrency);
            twoMonthsTotal = twoMonthsGrandTotal.ToString("C", _myCurrency);
            threeMonthsTotal = threeMonthsGrandTotal.ToString("C", _myCurrency);
            threeMonthsPlusTotal = threeMonthsPlusGrandTotal.ToString("C", _myCurrency);
            overdueTotal = overdueGrandTotal.ToString("C", _myCurrency);

            // Reset first so an empty result leaves the count at zero instead of the previous
            // value.
            _invoicesCount = 0;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Every row carries the full TotalRecords, so reading it from the first row is
                // enough.
                _invoicesCount = Convert.ToInt32(ds.Tables[0].Rows[0]["TotalRecords"]);
            }
            grdAccountStatement.DataSource = ds;
            grdAccountStatement.DataBind();
        }

        /// <summary>
        /// Runs the chosen bulk action over every checked row on the current page, then shows a
        /// result message or streams the CSV.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            #region VALIDATION
            // The value "0" means no action chosen, so nothing runs.
            if (ddlAction.SelectedValue == "0")
            {
                lblMessage.Text = "Please select an action.";
                lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                lblMessage.Visible = true;
                return;
            }
            #endregion

            // The login, customer and integration type are reassigned on each checked row.
            string dnnLogin = "";
            // Counts checked rows, including rows with an empty login, and is used afterwards to
            // detect an empty selection.
            var checkedRecords = 0;
            lblMessage.Visible = false;
            // Overwritten by the CSV and Zendesk branches, so the message matches the last action
            // performed.
            var successMessage = "Email sent successfully";
            BillMgrCustomerInfo c = null;
            string integrationType = "Standalone";

            //Email
            string emailValvilioUserFrom = "service@mycompany.com";
            string valvilioHostSMTP = DotNetNuke.Entities.Host.Host.SMTPServer;
            string valvilioHostSMTPUsername = DotNetNuke.Entities.Host.Host.SMTPUsername;
            string valvilioHostSMTPPassword = DotNetNuke.Entities.Host.Host.SMTPPassword;
            string valvilioHostSMTPAuthentication = DotNetNuke.Entities.Host.Host.SMTPAuthentication;

            //Zendesk
            var zendeskBaseUrl = Convert.ToString(this.Settings["ZendeskBaseUrl"] ?? string.Empty);
            var zendeskUsername = Convert.ToString(this.Settings["ZendeskUsername"] ?? string.Empty);
            var zendeskApiToken = Convert.ToString(this.Settings["ZendeskApiToken"] ?? string.Empty);
            ZendeskInfo Zendesk = new ZendeskInfo();
            // HTTP Basic credentials in Zendesk's API token form, email/token:apitoken,
            // base64-encoded once and reused by all three requests.
            var zendeskAuthorization = Convert.ToBase64String(Encoding.UTF8.GetBytes(zendeskUsername + "/token:" + zendeskApiToken));

            //CSV
            var csvLine = "";
            var csvHeader = "";
            var accountAge = "";
            decimal amount;

            // The header is built only for the CSV action and must list the same 14 columns, in
            // the same order, as each row line below.
            if (ddlAction.SelectedValue == "CSV")
            {
                //csv header
                csvHeader += "\"CompanyName\",";
                csvHeader += "\"First Name\",";
                csvHeader += "\"Last Name\",";
                csvHeader += "\"ID\",";
                csvHeader += "\"Address\",";
                csvHeader += "\"Address2\",";
                csvHeader += "\"City\",";
                csvHeader += "\"State\",";
                csvHeader += "\"Zip\",";
                csvHeader += "\"Country\",";
                csvHeader += "\"Phone Number\",";
                csvHeader += "\"Total Amount Due\",";
                csvHeader += "\"Days Overdue\",";
                csvHeader += "\"Invoice Numbers\",";
                // Each column name ends in a comma, including the last, before the newline.
                csvHeader += Environment.NewLine;
            }

            // Only rows rendered on the current page are visited, and their checkbox state comes
            // from the postback.
            foreach (GridViewRow row in grdAccountStatement.Rows)
            {
                var chkSelect = (CheckBox)row.FindControl("chkSelect");
                if (chkSelect.Checked)
                {
                    // The hidden login label keys every lookup: customer, invoices, Zendesk search
                    // and activity log.
                    dnnLogin = ((Label)row.FindControl("lblDNNLogin")).Text;

                    // Rows without a login are skipped for the action but still counted as
                    // checked.
                    if (!string.IsNullOrEmpty(dnnLogin))
                    {
                        //email
                        switch (ddlAction.SelectedValue)
                        {
                            case "Standard Email":
                            case "30 Day Email":
                            case "60 Day Email":
                            case "90 Day Email":
                                #region SEND EMAIL
                                //check existing email template
                                EmailTemplateInfo et = objEmailCon.GetEmailTemplateByName(ddlAction.SelectedValue, ModuleId);
                                // A missing template stops the whole loop; emails already sent to
                                // earlier rows stay sent.
                                if (et == null)
                                {
                                    lblMessage.Text = "Template not available.  Please create email template";
                                    lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                                    lblMessage.Visible = true;
                                    return;
                                }
                                else
                                {
                                    // Taken from the template again on each row so tokens from the
                                    // previous customer are not carried over.
                                    emailValvilioUserSubject = et.Subject;
                                    emailValvilioUserBody = et.Template;
                                }

                                integrationType = GetIntegrationType();
                                c = rc.BillMgrGetCustomer(dnnLogin, integrationType);
                                // Each placeholder is a literal token replaced with plain text.
                                // [DATE] uses the server's short date format.
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[DATE]", DateTime.Now.ToShortDateString());
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[COMPANYNAME]", c.CompanyName);
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[DNNLOGIN]", dnnLogin);
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[FIRSTNAME]", c.FirstName);
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[LASTNAME]", c.LastName);
                                // Lines are joined with <br> because the mail is sent as HTML.
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[ADDRESS]", c.Address1 + "<br>" + c.City + ", " + c.State + " " + c.Zip);
                                // The balance is the overdue label's text, already formatted as
                                // currency by RowDataBound.
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[BALANCE]", ((Label)row.FindControl("lblOverdue")).Text);
                                emailValvilioUserBody = emailValvilioUserBody.Replace("[INVOICES]", GetInvoiceNumbers(c.DNNLogin));
                                // The sender defaults to the fixed service address and switches to
                                // the portal merchant's email when a merchant record exists.
                                MerchantInfo un = mc.BillMgrListMerchant(PortalId);
                                if (un != null)
                                {
                                    emailValvilioUserFrom = un.Email;
                                }
                                // Sent through the host's SMTP server, authentication mode and
                                // credentials from DNN host settings.
                                DotNetNuke.Services.Mail.Mail.SendMail(emailValvilioUserFrom, c.Email, "", emailValvilioUserSubject
                                    , emailValvilioUserBody, "", "html", valvilioHostSMTP, valvilioHostSMTPAuthentication, valvilioHostSMTPUsername, valvilioHostSMTPPassword);
                                #endregion
                                #region ADD ACTIVITY LOG
                                // The log text comes from the action name, for example "30 Day
                                // Email" becomes "30 Day Collection Email Sent".
                                AddActivityLog(dnnLogin, ddlAction.SelectedValue.Replace("Email", "Collection Email Sent"), "Note", "Billing");
                                #endregion
                                break;
                            case "CSV":
                                #region EXPORT CSV
                                integrationType = GetIntegrationType();
                                c = rc.BillMgrGetCustomer(dnnLogin, integrationType);
                                // The append order matches the header: company, names, login as
                                // ID, address fields, phone, amount due, age, invoices.
                                csvLine += c.CompanyName.ToCsvComma();
                                csvLine += c.FirstName.ToCsvComma();
                                csvLine += c.LastName.ToCsvComma();
                                csvLine += dnnLogin.ToCsvComma();
                                csvLine += c.Address1.ToCsvComma();
                                csvLine += c.Address2.ToCsvComma();
                                csvLine += c.City.ToCsvComma();
                                csvLine += c.State.ToCsvComma();
                                csvLine += c.Zip.ToCsvComma();
                                csvLine += c.Country.ToCsvComma();
                                csvLine += c.WorkPhone.ToCsvComma();
                                csvLine += ((Label)row.FindControl("lblOverdue")).Text.ToCsvComma();
                                // Later buckets overwrite earlier ones, so the oldest bucket with
                                // a positive amount wins. For example, OneMonth $50 and
                                // ThreeMonths $20 give "61-90".
                                accountAge = "0 days";
                                // Substring(1) drops the first character of the currency text set
                                // in RowDataBound before parsing; a failed parse leaves amount at
                                // 0, so that bucket is skipped.
                                decimal.TryParse(((Label)row.FindControl("lblOneMonth")).Text.Substring(1), out amount);
                                if (amount > 0)
                                {
                                    accountAge = "1-30 days";
                                }
                                decimal.TryParse(((Label)row.FindControl("lblTwoMonths")).Text.Substring(1), out amount);
                                if (amount > 0)
                                {
                                    accountAge = "31-60 days";
                                }
                                decimal.TryParse(((Label)row.FindControl("lblThreeMonths")).Text.Substring(1), out amount);
                                if (amount > 0)
                                {
                                    accountAge = "61-90";
                                }
                                decimal.TryParse(((Label)row.FindControl("lblThreeMonthsPlus")).Text.Substring(1), out amount);
                                if (amount > 0)
                                {
                                    accountAge = "90+";
                                }
                                csvLine += accountAge.ToCsvComma();
                                // Invoice numbers are joined with semicolons, so they stay in one
                                // CSV field.
                                csvLine += GetInvoiceNumbers(c.DNNLogin).ToCsvComma();
                                csvLine += Environment.NewLine;
                                successMessage = "CSV file created successfully";
                                #endregion
                                break;
                            // Runs three Zendesk calls for the row: find the organization by
                            // login, list its users, then open a ticket for the first usable user.
                            case "Zendesk":
                                #region GET ORGANIZATION
                                //https://developer.zendesk.com/rest_api/docs/support/search#valid-search-types
                                //https://developer.zendesk.com/rest_api/docs/support/organizations#list-organizations
                                HttpWebRequest organizationByDnnLoginWebRequest = (HttpWebRequest)WebRequest.Create(
                                                                                    new Uri(zendeskBaseUrl + "/search.json?query=type:organization+contact_id_:" + dnnLogin)
                                                                                  );
                                // Searches organizations whose contact_id_ field matches the login
                                // and keeps only the first result.
                                organizationByDnnLoginWebRequest.Method = "GET";
                                organizationByDnnLoginWebRequest.Headers["Authorization"] = "Basic " + zendeskAuthorization;
                                try
                                {
                                    using (WebResponse objResponse = organizationByDnnLoginWebRequest.GetResponse())
                                    {
                                        using (Stream theStream = objResponse.GetResponseStream())
                                        {
                                            // The search response wraps matches in a "results"
                                            // array; an empty array leaves Organization null,
                                            // which the check below reports as not found.
                                            JObject searchResult = JObject.Parse(new StreamReader(theStream).ReadToEnd());
                                            JArray organizationArray = (JArray)JsonConvert.DeserializeObject(searchResult["results"].ToString(), typeof(JArray));
                                            JToken organizationJson = (organizationArray.Count > 0) ? organizationArray.First : null;
                                            Zendesk.Organization = (organizationJson != null) ? organizationJson.ToObject<ZendeskOrganization>() : null;
                                        }
                                    }
                                }
                                catch (WebException)
                                {
                                    lblMessage.Text = "Zendesk Error: Find Organization by DnnLogin";
                                    lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                                    lblMessage.Visible = true;
                                    return;
                                }
                                #endregion

                                #region GET ORGANIZATION USERS (AGENT/END USER)
                                // An organization with a positive ID is needed to list users;
                                // otherwise the loop stops with an error and earlier rows keep
                                // their tickets.
                                if (Zendesk.Organization != null && Zendesk.Organization.ID > 0)
                                {
                                    //https://developer.zendesk.com/rest_api/docs/support/users#list-users
                                    HttpWebRequest organizationUsersWebRequest = (HttpWebRequest)WebRequest.Create(
                                                                                    new Uri(zendeskBaseUrl + "/organizations/" + Zendesk.Organization.ID + "/users.json")
                                                                                 );
                                    organizationUsersWebRequest.Method = "GET";
                                    organizationUsersWebRequest.Headers["Authorization"] = "Basic " + zendeskAuthorization;
                                    // This row's users only: a failed request must not leave the previous row's users as requesters.
                                    Zendesk.Users.Clear();
                                    try
                                    {
                                        using (WebResponse objResponse = organizationUsersWebRequest.GetResponse())
                                        {
                                            using (Stream theStream = objResponse.GetResponseStream())
                                            {
                                                JObject organizationUsersObject = JObject.Parse(new StreamReader(theStream).ReadToEnd());
                                                JArray organizationUsersArray = (JArray)JsonConvert.DeserializeObject(organizationUsersObject["users"].ToString(), typeof(JArray));
                                                // Replaces the list with this organization's users
                                                // from the "users" array.
                                                Zendesk.Users = organizationUsersArray.ToObject<List<ZendeskUser>>();
                                            }
                                        }
                                    }
                                    catch (WebException ex)
                                    {
                                        // A failure here is logged as an admin alert with the
                                        // response body when there is one, and the loop continues
                                        // with no users for this row.
                                        EventLogController.Instance.AddLog("Zendesk Error: Get Organization's Users" + Environment.NewLine,
                                            ex.Message + Environment.NewLine + (ex.Response != null ? new StreamReader(ex.Response.GetResponseStream()).ReadToEnd() : string.Empty),
                                            EventLogController.EventLogType.ADMIN_ALERT);
                                    }
                                }
                                else
                                {
                                    lblMessage.Text = "Zendesk Error: Find Organization by DnnLogin";
                                    lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                                    lblMessage.Visible = true;
                                    return;
                                }
                                #endregion

                                #region CREATE TICKET
                                // The requester is the first user who is active and not suspended;
                                // if none qualifies, no ticket is opened for this row.
                                ZendeskUser requester = Zendesk.Users.FirstOrDefault(u => u.Active == true & u.Suspended == false);
                                if (requester != null)
                                {
                                    //https://developer.zendesk.com/rest_api/docs/support/tickets#create-ticket-with-comment
                                    HttpWebRequest createTicketWebRequest = (HttpWebRequest)WebRequest.Create(
                                                                                    new Uri(zendeskBaseUrl + "/tickets.json")
                                                                            );
                                    createTicketWebRequest.Method = "POST";
                                    createTicketWebRequest.ContentType = "application/json";
                                    createTicketWebRequest.Headers["Authorization"] = "Basic " + zendeskAuthorization;
                                    try
                                    {
                                        using (var writer = new StreamWriter(createTicketWebRequest.GetRequestStream()))
                                        {
                                            // The JSON body wraps the ticket in a "ticket"
                                            // property; notes and tags from the hidden fields
                                            // apply to every selected row, with localized text
                                            // used when notes are empty.
                                            var requestData = new
                                            {
                                                ticket = new ZendeskTicketRequest
                                                {
                                                    RequesterID = requester.ID,
                                                    Type = "task",
                                                    Priority = "normal",
                                                    Status = "open",
                                                    Subject = Localization.GetString("TicketSubject", this.LocalResourceFile),
                                                    Comment = new ZendeskCommentRequest { Body = (!string.IsNullOrEmpty(hdnNotes.Value)) ? hdnNotes.Value : Localization.GetString("TicketComment", this.LocalResourceFile) },
                                                    Tags = (!string.IsNullOrEmpty(hdnTags.Value)) ? hdnTags.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToArray() : new string[] { }
                                                }
                                            };
                                            // Tags are split on commas with empty entries dropped,
                                            // so "late,,urgent" sends two tags.
                                            var ticketPayload = JObject.FromObject(requestData);
                                            writer.Write(ticketPayload.ToString(Formatting.None));
                                            writer.Flush();
                                            writer.Close();
                                        }

                                        using (WebResponse objResponse = createTicketWebRequest.GetResponse())
                                        {
                                            using (Stream theStream = objResponse.GetResponseStream())
                                            {
                                                JObject ticketResult = JObject.Parse(new StreamReader(theStream).ReadToEnd());
                                                JObject ticketJson = (JObject)JsonConvert.DeserializeObject(ticketResult["ticket"].ToString(), typeof(JObject));
                                                // Created tickets collect in Zendesk.Tickets across
                                                // rows, while Organization and Users are replaced on
                                                // each row.
                                                Zendesk.Tickets.Add(ticketJson.ToObject<ZendeskTicket>());
                                            }
                                        }
                                    }
                                    catch (WebException ex)
                                    {
                                        // A failed ticket request is logged as an admin alert and
                                        // processing moves to the next row.
                                        EventLogController.Instance.AddLog("Zendesk Error: Create Vendor/Artist Ticket" + Environment.NewLine,
                                            ex.Message + Environment.NewLine + (ex.Response != null ? new StreamReader(ex.Response.GetResponseStream()).ReadToEnd() : string.Empty),
                                            EventLogController.EventLogType.ADMIN_ALERT);
                                    }
                                }
                                #endregion

                                // Set once the organization was found, whether or not a ticket was
                                // created for this row.
                                successMessage = "Zendesk ticket created successfully";
                                AddActivityLog(dnnLogin, "Zendesk ticket created", "Note", "Billing");
                                break;
                        }
                    }
                    // Counted after the action, so a row whose action returned early is not
                    // counted.
                    checkedRecords += 1;
                }
            }

            //validate no checkbox selected
            if (checkedRecords <= 0)
            {
                // Reached only when no row was checked, since every error branch above has already
                // returned.
                lblMessage.Text = "Please select an item.";
                lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                lblMessage.Visible = true;
                return;
            }

            lblMessage.Text = successMessage;
            lblMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            lblMessage.Visible = true;

            #region EXPORT CSV
            // Nothing is downloaded when no checked row produced a line.
            if (ddlAction.SelectedValue == "CSV" && csvLine != "")
            {
                Response.Clear();
                Response.Buffer = true;
                // The file name carries an eight-digit month-day-year stamp of today, for example
                // CollectionExport_MMddyyyy.csv.
                Response.AddHeader("content-disposition", "attachment;filename=CollectionExport_" + DateTime.Today.ToString("MMddyyyy") + ".csv");
                Response.ContentType = "application/vnd.ms-excel";
                // Encoding.Default is the server's ANSI code page on .NET Framework.
                Response.ContentEncoding = System.Text.Encoding.Default;
                // Some cultures use a non-breaking space as the group separator in currency text,
                // so these are turned into plain spaces before writing.
                csvLine = csvLine.Replace('\u00A0', ' ');
                Response.Write(csvHeader + csvLine);
                // Response.End stops page rendering, so the success label set above is not shown
                // for a CSV download.
                Response.End();
            }
            #endregion
        }

        /// <summary>
        /// Collects the InvoiceNo values from the customer's account payments and joins them with
        /// semicolons; for example, 1001 and 1002 give "1001;1002", and no rows give an empty
        /// string.
        /// </summary>
        private string GetInvoiceNumbers(string dnnLogin)
        {
            // The first and third arguments are fixed values the payments query expects.
            var ds = BillInvCtrl.BillMgrListAccountPayments(0, dnnLogin, "ValvilioRegPro", PortalId);
            var z = new List<object>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                z.Add(dr["InvoiceNo"]);
            }
            string invoices = string.Join(";", z);
            return invoices;
        }

        /// <summary>
        /// Rebinds with the current search text, the default sort and the posted page number.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            BindAccountStatement("DNNLogin", "ASC");
        }

        /// <summary>
        /// Resets the action, search and filter state, then rebinds with the default sort.
        /// </summary>
        protected void btnClearFilters_Click(object sender, EventArgs e)
        {
            //clear form
            ddlAction.SelectedValue = "0";
            txtSearch.Text = "";

            // A null Filter reads back as "ALL".
            Filter = null;
            BindAccountStatement("DNNLogin", "ASC");
        }

        /// <summary>
        /// Reformats each bucket label from its raw bound value into portal-culture currency, which
        /// btnSubmit_Click later reads back.
        /// </summary>
        protected void grdAccountStatement_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow && e.Row.DataItem != null)
            {
                var lblFuture = e.Row.FindControl("lblFuture") as Label;
                // Text that does not parse becomes 0, so an empty cell shows as zero currency, for
                // example $0.00 in en-US.
                decimal.TryParse(lblFuture.Text, out decimal futureAmount);
                lblFuture.Text = futureAmount.ToString("C", _myCurrency);

                var lblCurrent = e.Row.FindControl("lblCurrent") as Label;
                decimal.TryParse(lblCurrent.Text, out decimal currentAmount);
                lblCurrent.Text = currentAmount.ToString("C", _myCurrency);

                var lblOneMonth = e.Row.FindControl("lblOneMonth") as Label;
                decimal.TryParse(lblOneMonth.Text, out decimal oneMonthAmount);
                lblOneMonth.Text = oneMonthAmount.ToString("C", _myCurrency);

                var lblTwoMonths = e.Row.FindControl("lblTwoMonths") as Label;
                decimal.TryParse(lblTwoMonths.Text, out decimal twoMonthsAmount);
                lblTwoMonths.Text = twoMonthsAmount.ToString("C", _myCurrency);

                var lblThreeMonths = e.Row.FindControl("lblThreeMonths") as Label;
                decimal.TryParse(lblThreeMonths.Text, out decimal threeMonthsAmount);
                lblThreeMonths.Text = threeMonthsAmount.ToString("C", _myCurrency);

                var lblThreeMonthsPlus = e.Row.FindControl("lblThreeMonthsPlus") as Label;
                decimal.TryParse(lblThreeMonthsPlus.Text, out decimal threeMonthsPlusAmount);
                lblThreeMonthsPlus.Text = threeMonthsPlusAmount.ToString("C", _myCurrency);

                var lblOverdue = e.Row.FindControl("lblOverdue") as Label;
                decimal.TryParse(lblOverdue.Text, out decimal totalOverdueAmount);
                lblOverdue.Text = totalOverdueAmount.ToString("C", _myCurrency);
            }
        }

        /// <summary>
        /// Handles header sort links: "Sort" toggles the direction kept in lblCurrSortOrder, while
        /// "ASC" and "DESC" set it; the command argument names the column.
        /// </summary>
        protected void grdAccountStatement_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            //sorting
            if (e.CommandName.Equals("Sort"))
            {
                // The label's text survives postbacks, so it holds the direction of the previous
                // sort; anything other than DESC switches to DESC.
                if (lblCurrSortOrder.Text == "DESC")
                {
                    lblCurrSortOrder.Text = "ASC";
                }
                else
                {
                    lblCurrSortOrder.Text = "DESC";
                }
                // Sorting rebinds with the posted page number, not page 1.
                BindAccountStatement(e.CommandArgument.ToString(), lblCurrSortOrder.Text);
            }
            else if (e.CommandName.Equals("ASC"))
            {
                lblCurrSortOrder.Text = "ASC";
                string sortField = e.CommandArgument.ToString();
                BindAccountStatement(sortField, lblCurrSortOrder.Text);
            }
            else if (e.CommandName.Equals("DESC"))
            {
                lblCurrSortOrder.Text = "DESC";
                string sortField = e.CommandArgument.ToString();
                BindAccountStatement(sortField, lblCurrSortOrder.Text);
            }
        }

        /// <summary>
        /// Marks the header row as the table header section so the grid renders it inside a thead
        /// element.
        /// </summary>
        protected void grdAccountStatement_PreRender(object sender, EventArgs e)
        {
            if (grdAccountStatement.HeaderRow != null)
            {
                // HeaderRow is null when the grid has no header, so the assignment is guarded.
                grdAccountStatement.HeaderRow.TableSection = TableRowSection.TableHeader;
            }
        }

        /// <summary>
        /// Checks or clears every row on the current page to match the header checkbox, then stores
        /// the selected count in lblSelectedRecords.
        /// </summary>
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var checkedRecords = 0;
            CheckBox chkSelectAll = ((CheckBox)grdAccountStatement.HeaderRow.FindControl("chkSelectAll"));
            if (chkSelectAll.Checked)
            {
                foreach (GridViewRow row in grdAccountStatement.Rows)
                {
                    CheckBox chkSelect = ((CheckBox)row.FindControl("chkSelect"));
                    chkSelect.Checked = true;
                    // The count equals the number of rows on this page, because every row gets
                    // checked.
                    checkedRecords += 1;
                }
            }
            else
            {
                foreach (GridViewRow row in grdAccountStatement.Rows)
                {
                    CheckBox chkSelect = ((CheckBox)row.FindControl("chkSelect"));
                    chkSelect.Checked = false;
                }
            }
            // Clearing all rows stores 0, and chkSelectOne_CheckedChanged adjusts from this value.
            lblSelectedRecords.Text = checkedRecords.ToString();
        }

        /// <summary>
        /// Adjusts the stored selected count by one when a single row's checkbox changes.
        /// </summary>
        protected void chkSelectOne_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSelect = (CheckBox)sender;
            // The label must already hold an integer, which the select-all handler or the markup
            // supplies.
            var checkedRecords = Convert.ToInt32(lblSelectedRecords.Text);
            if (chkSelect.Checked)
            {
                checkedRecords += 1;
            }
            else
            {
                checkedRecords -= 1;
            }
            lblSelectedRecords.Text = checkedRecords.ToString();
        }

        #region ACTIVITY LOGS
        /// <summary>
        /// Writes an activity log row for the customer, crediting the impersonating agent when
        /// present; action and category default to "Edit" and "Admin".
        /// </summary>
        private void AddActivityLog(string dnnLogin, string logDesc, string action = "Edit", string category = "Admin")
        {
            ActivityLogInfo al = new ActivityLogInfo();

            // An impersonation cookie replaces the current user with the agent ID it holds.
            var agentID = UserId;
            if (HttpContext.Current.Request.Cookies["ImpersonationCookie"] != null)
            {
                agentID = Convert.ToInt32(HttpContext.Current.Request.Cookies["ImpersonationCookie"].Values["AgentID"]);
            }

            // The login must match a DNN user, because its UserID is read without a check.
            var user = DotNetNuke.Entities.Users.UserController.GetUserByName(dnnLogin);
            al.Description = logDesc;
            al.UpdatedBy = agentID;
            al.UserID = user.UserID;
            // Nonzero only when an agent acts for someone else; when the cookie's agent is the
            // current user it stays 0.
            al.ImpersonateUserID = (UserId != agentID) ? agentID : 0;
            al.Action = action;
            al.Category = category;
            al.DateCreated = DateTime.Now;
            al.DateUpdated = new DateTime(1900, 1, 1);
            al.CreatedBy = agentID;
            al.PortalID = PortalId;
            // The ID returned by the insert is stored back on the object.
            al.ActivityLogID = BillMgrRegistrationController.AddClientActivityLog(al);
        }
        #endregion

        #region APPTIO
        /// <summary>
        /// Returns the module's BillingMgrIntegration setting as text, or "Standalone" when unset;
        /// customer lookups depend on this value.
        /// </summary>
        private string GetIntegrationType()
        {
            //check app integration
            string _integrationType = "Standalone";
            if (Settings["BillingMgrIntegration"] != null)
            {
                _integrationType = Settings["BillingMgrIntegration"].ToString();
            }

            return _integrationType;
        }
        #endregion
    }
}
