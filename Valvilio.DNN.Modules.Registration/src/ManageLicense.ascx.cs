/*
 * Manages the license keys stored for the current portal. Every request renders an admin menu, and
 * the first request also shows the list view and binds the grid. The add and edit actions share
 * one form, and the hidden field hdLicenseID carries the state between postbacks: a positive value
 * means the next submit updates that key, while zero or unparsable text means it inserts a new
 * one. Each time the grid is bound, every stored key is checked with Validate.CheckLicense, and
 * the products, enterprise flag and status shown come from that result.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

using DotNetNuke;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Log.EventLog;
using System.Globalization;
using Newtonsoft.Json;
using SelsaVan.Service.License;
using System.Diagnostics;
using System.Reflection;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageLicense : PortalModuleBase
    {
        DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        DotNetNuke.Security.Roles.RoleController objRoleController = new RoleController();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The menu is rendered and added again on every request, postbacks included,
                // because controls added in code are not kept between requests.
                DotNetNuke.Web.Razor.RazorEngine objRazor = new DotNetNuke.Web.Razor.RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
                StringWriter sw = new StringWriter();
                objRazor.Render(sw);
                phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));

                if (!Page.IsPostBack)
                {
                    lblMessage.CssClass = "dnnFormMessage dnnFormSuccess";
                    mvMain.SetActiveView(viewEditLicense);
                    BindGridLicense();
                }
            }
            catch (Exception Ex)
            {
                // Any failure in rendering or binding shows as a message with the error style
                // instead of breaking the page.
                lblMessage.Text = Ex.Source + ": " + Ex.Message;
                lblMessage.CssClass = "dnnFormMessage dnnFormError";
            }
        }

        protected void btnAddLicense_Click(object sender, EventArgs e)
        {
            LicenseInfo licenseInfo = new LicenseInfo();
            licenseInfo.Hostname = txtHostName.Text;
            licenseInfo.LicenseKey = txtLicenseKey.Text;
            licenseInfo.CreateDate = DateTime.Now;
            licenseInfo.CreatedByUser = UserInfo.UserID;

            int licenseKeyID;
            // TryParse leaves 0 when it fails, so an empty or non-numeric hidden value takes the
            // insert branch.
            int.TryParse(hdLicenseID.Value, out licenseKeyID);
            if (licenseKeyID > 0) //update
            {
                licenseInfo.LicenseKeyID = licenseKeyID;
                RegistrationController.UpdateLicense(licenseInfo);
                // Resetting to "0" makes the next submit an insert again.
                hdLicenseID.Value = "0";
            }
            else
            {
                // The portal is set only on insert, so an update keeps the key's existing portal.
                licenseInfo.PortalID = PortalId;
                RegistrationController.AddLicense(licenseInfo);
            }
            BindGridLicense();
            clearTextBoxes();
            btnAddLicense.Text = "Add License Key";

            lblMessage.Visible = true;
            lblEditorTitle.Text = "Add License Key";
            mvMain.SetActiveView(viewEditLicense);
        }

        public void BindGridLicense()
        {
            var data = RegistrationController.ListLicense(PortalId);
            // The product name and version come from the file version info of the calling
            // assembly, and the product key comes from the title attribute of the executing
            // assembly.
            var callingAssembly = Assembly.GetCallingAssembly();
            string productName = FileVersionInfo.GetVersionInfo(callingAssembly.Location).ProductName;
            // Parsing through Version throws on a product version that is not dotted numbers; only
            // the call from Page_Load is inside a try.
            string productVersion = new Version(FileVersionInfo.GetVersionInfo(callingAssembly.Location).ProductVersion).ToString();
            string productKey = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false)).Title;

            foreach (var license in data)
            {
                string key = license.LicenseKey;
                var licenseInfo = Validate.CheckLicense(productName, productVersion, productKey, key);
                // Products are joined as "Key [Value]", so products A→1 and B→2 give "A [1], B
                // [2]".
                license.Products = string.Join(", ", licenseInfo.Products.Select(p => $"{p.Key} [{p.Value}]"));
                license.IsEnterprise = licenseInfo.IsEnterprise;
                if (license.IsEnterprise)
                {
                    // Enterprise rows show "*" as the host; this changes only the bound data, not
                    // the stored key.
                    license.Hostname = "*";
                }
                // Licensed wins over trial, and the validator's error message is shown only when
                // neither applies.
                if (licenseInfo.IsLicensed)
                {
                    license.Status = "Licensed";
                }
                else if (licenseInfo.IsTrialPeriod)
                {
                    license.Status = "TrialPeriod";
                }
                else
                {
                    license.Status = licenseInfo.ErrorMessage;
                }
            }


            grdLicense.DataSource = data;
            grdLicense.DataBind();
        }

        protected void lkEditLicense(object sender, EventArgs e)
        {
            // The link's naming container is its grid row, whose index picks the row's data key.
            var lkLegacy = ((GridViewRow)((LinkButton)sender).NamingContainer);
            if (grdLicense.DataKeys[lkLegacy.RowIndex].Value != null)
            {
                int licenseId;
                int.TryParse(grdLicense.DataKeys[lkLegacy.RowIndex].Value.ToString(), out licenseId);

                BindLicenseEdit(licenseId);
                btnAddLicense.Text = "Update License";
                btnAddLicense.Visible = true;
                lblMessage.Visible = false;
                mvMain.SetActiveView(viewAddLicense);
            }

        }

        private void BindLicenseEdit(int myLicenseId)
        {
            LicenseInfo myInfo = (LicenseInfo)RegistrationController.GetLicense(myLicenseId);
            hdLicenseID.Value = myInfo.LicenseKeyID.ToString();
            txtHostName.Text = myInfo.Hostname;
            // Stores the requested id so the next submit of the shared form updates this key.
            hdLicenseID.Value = myLicenseId.ToString();
            lblEditorTitle.Text = "Edit License";
        }

        protected void grdLicense_RowDeleting(Object sender, GridViewDeleteEventArgs e)
        {
            // The id is read from the row's lblLicenseKeyID label; text that is not numeric throws
            // here.
            int licenseKeyID = Convert.ToInt32((grdLicense.Rows[e.RowIndex].FindControl("lblLicenseKeyID") as Label).Text);

            RegistrationController.DeleteLicense(licenseKeyID);
            // Setting -1 takes the grid out of edit mode before it is rebound.
            grdLicense.EditIndex = -1;
            lblMessage.Visible = false;
            BindGridLicense();
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditLicense);
            lblMessage.Visible = false;
        }

        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            clearTextBoxes();
            mvMain.SetActiveView(viewAddLicense);
            lblMessage.Visible = false;
        }

        public void clearTextBoxes()
        {
            // The host box defaults to the host of the current request.
            txtHostName.Text = Request.Url.Host;
            txtLicenseKey.Text = string.Empty;
        }

        public string loadDate(object str)
        {
            DateTime dateIn = Null.NullDate;
            DateTime.TryParse(str.ToString(), out dateIn);
            // Returns empty for unparsable input, NullDate, NullString, or the text of 1/1/1753,
            // the smallest SQL Server datetime.
            if (dateIn == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
                return Null.NullString;
            }
            else
            {
                return dateIn.ToShortDateString();
            }
        }

        protected string DefaultVal(string val)
        {
            // Null or empty gives "All Roles".
            if (val == null || val == "")
                return "All Roles";
            else
                return val;
        }

        public NumberFormatInfo GetMyCurrency()
        {
            // The session value is cast directly, so a missing entry gives null.
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }
    }
}
