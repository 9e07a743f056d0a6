/*
 * Maintains the portal's license keys through a grid list view and an editor view inside one
 * MultiView, calling static BillMgrRegistrationController methods for every data access. The
 * hidden license ID field links editing to saving: the grid's edit link loads a key and stores its
 * ID there, and the save handler updates when the ID is positive and adds otherwise. Deleting
 * works directly from the grid row, reading the ID from a label in that row and then rebinding.
 */
#region Using Statements

using System;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Security.Roles;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Security;
using DotNetNuke.Framework;
using System.IO;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Web.Razor;
using DotNetNuke.Services.Log.EventLog;

#endregion

namespace Valvilio.DNN.Modules.MerchantConsole
{
    /// <summary>
    /// The ManageLicense UserControl lists, adds, edits and deletes
    /// the license keys of the portal.
    /// </summary>
    public partial class ManageLicense : PortalModuleBase
    {
        #region "Private Declarations"

        EventLogController objEventLog = new EventLogController();
        RoleController objRoleController = new RoleController();

        #endregion

        #region "Page Events"

        /// <summary>
        /// The admin menu is rebuilt on every request because controls added at runtime do not
        /// persist across postbacks. Any exception during load is shown in lblMessage with the
        /// error style instead of being rethrown.
        /// </summary>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                //asp:PlaceHolder having Admin Menu content
                RazorEngine phMessage = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
                StringWriter stWriter1 = new StringWriter();
                phMessage.Render(stWriter1);
                this.phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stWriter1.ToString())));

                if (!Page.IsPostBack)
                {
                    lblMessage.CssClass = "dnnFormMessage dnnFormSuccess";
                    mvMain.SetActiveView(viewEditLicense);
                    this.BindGridLicense();
                }
            }
            catch (Exception ex)
            {
                this.lblMessage.Text = string.Format("{0}: {1}", ex.Source, ex.Message);
                this.lblMessage.CssClass = "dnnFormMessage dnnFormError";
            }
        }

        /// <summary>
        /// Saves the editor's host name and key with the current time as CreateDate. An update
        /// proceeds only when the stored license exists and belongs to this portal; otherwise the
        /// hidden ID is reset and the handler returns without saving or leaving the editor.
        /// </summary>
        protected void btnAddLicense_Click(object sender, EventArgs e)
        {
            LicenseInfo oLicense = new LicenseInfo();

            oLicense.Hostname = this.txtHostName.Text;
            oLicense.LicenseKey = this.txtLicenseKey.Text;
            oLicense.CreateDate = DateTime.Now;

            int licenseKeyID = 0;
            Int32.TryParse(hdLicenseID.Value, out licenseKeyID);

            if (licenseKeyID > 0)
            {
                LicenseInfo oExisting = BillMgrRegistrationController.GetLicense(licenseKeyID);
                if (oExisting == null || oExisting.PortalID != this.PortalId)
                {
                    hdLicenseID.Value = "0";
                    return;
                }
                oLicense.LicenseKeyID = licenseKeyID;
                BillMgrRegistrationController.UpdateLicense(oLicense);
                // Resetting the hidden ID after the update means that the next save adds a new
                // key.
                hdLicenseID.Value = "0";
            }
            else
            {
                oLicense.PortalID = this.PortalId;
                BillMgrRegistrationController.AddLicense(oLicense);
            }
            BindGridLicense();
            clearTextBoxes();
            btnAddLicense.Text = "Add License Key";

            lblMessage.Visible = true;
            this.lblEditorTitle.Text = "Add License Key";
            mvMain.SetActiveView(viewEditLicense);
        }

        public void BindGridLicense()
        {
            this.grdLicense.DataSource = BillMgrRegistrationController.ListLicense(PortalId); ;
            this.grdLicense.DataBind();
        }

        /// <summary>
        /// Opens the editor for the clicked row's data key. A key value that does not parse as an
        /// integer becomes 0.
        /// </summary>
        protected void lkEditLicense(System.Object sender, System.EventArgs e)
        {
            GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
            if (grdLicense.DataKeys[row.RowIndex].Value != null)
            {
                var iLicenseKeyID = 0;
                Int32.TryParse(grdLicense.DataKeys[row.RowIndex].Value.ToString(), out iLicenseKeyID);
                BindLicenseEdit(iLicenseKeyID);
                btnAddLicense.Text = "Update License";
                btnAddLicense.Visible = true;
                lblMessage.Visible = false;
                mvMain.SetActiveView(viewAddLicense);
            }
        }

        /// <summary>
        /// Copies only the stored host name into the editor and records the requested ID in the
        /// hidden field, which btnAddLicense_Click reads to choose an update.
        /// </summary>
        private void BindLicenseEdit(Int32 myLicenseId)
        {
            LicenseInfo myNewLicense = BillMgrRegistrationController.GetLicense(myLicenseId);

            hdLicenseID.Value = myNewLicense.LicenseKeyID.ToString();

            txtHostName.Text = myNewLicense.Hostname;

            hdLicenseID.Value = myLicenseId.ToString();
            lblEditorTitle.Text = "Edit License";
        }


        /// <summary>
        /// Deletes using the ID shown in the row's lblLicenseKeyID label. Setting EditIndex to -1
        /// takes the grid out of edit mode before rebinding.
        /// </summary>
        protected void grdLicense_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BillMgrRegistrationController.DeleteLicense(Convert.ToInt32((grdLicense.Rows[e.RowIndex].FindControl("lblLicenseKeyID") as Label).Text));
            this.grdLicense.EditIndex = -1;
            this.BindGridLicense();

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

        protected void btnStoreAdminMenu_Click(object sender, EventArgs e)
        {
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        /// <summary>
        /// Resets the editor, prefilling the host name with the host of the current request and
        /// leaving the key empty.
        /// </summary>
        public void clearTextBoxes()
        {
            txtHostName.Text = Request.Url.Host;
            txtLicenseKey.Text = string.Empty;
        }

        /// <summary>
        /// Returns an empty Null.NullString for Null.NullDate, the null string, or "1/1/1753
        /// 12:00:00 AM" (the lowest SQL Server datetime); any other value is returned as a short
        /// date.
        /// </summary>
        public String loadDate(Object str)
        {
            DateTime dt = Null.NullDate;

            DateTime.TryParse(str.ToString(), out dt);

            if (dt == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            { return Null.NullString; }
            else
            {
                return dt.ToShortDateString();
            }
        }

        //Role name will be All Roles if RoleName column will be empty
        protected string DefaultVal(string val)
        {
            if (val == null || val == "")
            {
                return "All Roles";
            }
            else
            {
                return val;
            }
        }

        #endregion
    }
}
