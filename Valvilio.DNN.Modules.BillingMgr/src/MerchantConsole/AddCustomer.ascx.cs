/*
 * Serves as both the add and the edit form for a customer record. Each request renders the
 * AdminMenu Razor view into phAdminMenu; on the first load a customer ID in Session["sCustomerID"]
 * switches the form to update mode and fills it from BillMgrRegistrationController, otherwise
 * Country starts at US. On submit the fields become a BillMgrCustomerInfo, which is updated when
 * lblCustomerID holds an ID and added otherwise. US addresses use the state drop-down and other
 * countries a free-text state box, switched by ddlCountry_SelectedIndexChanged together with their
 * validators.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using DotNetNuke.Entities.Users;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Web.Razor;
namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class AddCustomer : PortalModuleBase
    {
        Valvilio.DNN.Modules.BillingMgr.BillMgrRegistrationController rc = new Valvilio.DNN.Modules.BillingMgr.BillMgrRegistrationController();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            //Load the Admin Menu cshtml file
            var razorScript = new DotNetNuke.Web.Razor.RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            // The menu is rendered into a string and added on every request, postbacks included,
            // because controls added from code are not recreated by the page.
            var writer = new StringWriter();
            razorScript.Render(writer);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(writer.ToString())));//For rendering less signs
            
            if (!Page.IsPostBack)
            {
                // A customer ID left in Session puts the form in update mode; without one the form
                // opens empty, with Country set to US when that item exists.
                if (Session["sCustomerID"] != null) // update
                {
                    btnSubmit.Text = "Update";
                    BindCustomerDetails();
                }
                else
                {
                    if (ddlCountry.Items.FindByValue("US") != null)
                    {
                        ddlCountry.SelectedValue = "US";
                    }
                }
            }
        }

        private void BindCustomerDetails()
        {
            // The ID is also shown in lblCustomerID, and btnSubmit_Click treats a non-empty label
            // as update mode.
            int iCustomerID = Convert.ToInt32(Session["sCustomerID"]);
            lblCustomerID.Text = iCustomerID.ToString();

            BillMgrCustomerInfo BillMgrComCustomerInfo = rc.BillMgrGetCustomerByID(iCustomerID, "Standalone");
            if (BillMgrComCustomerInfo != null)
            {
                txtFirstName.Text = BillMgrComCustomerInfo.FirstName;
                txtLastName.Text = BillMgrComCustomerInfo.LastName;
                txtBusinessName.Text = BillMgrComCustomerInfo.CompanyName;
                txtParentAddress.Text = BillMgrComCustomerInfo.Address1;
                txtAddress1.Text = BillMgrComCustomerInfo.Address2;
                txtParentCity.Text = BillMgrComCustomerInfo.City;
                txtParentZip.Text = BillMgrComCustomerInfo.Zip;
                txtParentEmail.Text = BillMgrComCustomerInfo.Email;
                txtParentHomePhone.Text = BillMgrComCustomerInfo.HomePhone;
                txtSecondPhone.Text = BillMgrComCustomerInfo.WorkPhone;
                // Clearing first means a stored type with no matching item leaves no option
                // selected.
                rblCustomerType.ClearSelection();
                if (rblCustomerType.Items.FindByValue(BillMgrComCustomerInfo.CustomerType) != null)
                {
                    rblCustomerType.Items.FindByValue(BillMgrComCustomerInfo.CustomerType).Selected = true;
                }

                // A missing country counts as US, which also selects the state drop-down path
                // below.
                string tempCountry = "US";
                if (!String.IsNullOrEmpty(BillMgrComCustomerInfo.Country))
                {
                    tempCountry = BillMgrComCustomerInfo.Country;
                }

                ddlCountry.ClearSelection();
                ddlParentState.ClearSelection();
                if (ddlCountry.Items.FindByValue(tempCountry) != null)
                {
                    ddlCountry.Items.FindByValue(tempCountry).Selected = true;
                }
                if (tempCountry == "US")
                {
                    // The stored state may match an item's text or its value; text is tried first.
                    if (ddlParentState.Items.FindByText(BillMgrComCustomerInfo.State) != null)
                    {
                        ddlParentState.Items.FindByText(BillMgrComCustomerInfo.State).Selected = true;
                    }
                    else if (ddlParentState.Items.FindByValue(BillMgrComCustomerInfo.State) != null)
                    {
                        ddlParentState.Items.FindByValue(BillMgrComCustomerInfo.State).Selected = true;
                    }

                    txtState.Visible = false;
                    ddlParentState.Visible = true;
                }
                else
                {
                    // Outside the US the state is free text, so it is copied into txtState as
                    // stored.
                    txtState.Text = BillMgrComCustomerInfo.State;
                    txtState.Visible = true;
                    ddlParentState.Visible = false;
                }
            }

        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless every enabled validator passed.
            if (Page.IsValid)
            {
                BillMgrCustomerInfo BillMgrComCustomerInfo = new BillMgrCustomerInfo();
                BillMgrComCustomerInfo.CustomerType = rblCustomerType.SelectedValue;
                BillMgrComCustomerInfo.FirstName = txtFirstName.Text;
                BillMgrComCustomerInfo.LastName = txtLastName.Text;
                BillMgrComCustomerInfo.CompanyName = txtBusinessName.Text;
                BillMgrComCustomerInfo.Address1 = txtParentAddress.Text;
                BillMgrComCustomerInfo.Address2 = txtAddress1.Text;
                BillMgrComCustomerInfo.City = txtParentCity.Text;
                BillMgrComCustomerInfo.Country = ddlCountry.SelectedItem.Value;
                // State comes from the drop-down for US and from the text box otherwise, matching
                // the visibility ddlCountry_SelectedIndexChanged sets.
                if (BillMgrComCustomerInfo.Country == "US")
                {
                    BillMgrComCustomerInfo.State = ddlParentState.SelectedItem.Value;
                }
                else
                {
                    BillMgrComCustomerInfo.State = txtState.Text;
                }
                BillMgrComCustomerInfo.Zip = txtParentZip.Text;
                BillMgrComCustomerInfo.Email = txtParentEmail.Text;
                BillMgrComCustomerInfo.HomePhone = txtParentHomePhone.Text;
                BillMgrComCustomerInfo.WorkPhone = txtSecondPhone.Text;

                BillMgrComCustomerInfo.PortalID = PortalId;
                // A non-empty lblCustomerID, filled only by BindCustomerDetails, means the record
                // exists and is updated; otherwise a new customer is added.
                if ((lblCustomerID.Text != "") && (lblCustomerID.Text != null) && lblCustomerID.Text != string.Empty)
                {
                    BillMgrComCustomerInfo.CustomerID = Convert.ToInt32(lblCustomerID.Text);
                    
                    rc.BillMgrUpdateCustomerAdmin(BillMgrComCustomerInfo);
                }
                else
                {
                    
                    rc.BillMgrAddCustomerAdmin(BillMgrComCustomerInfo);
                    // Only an add clears the form, so after an update the edited values stay on
                    // screen.
                    ClearTextBox();

                }
                lblMsg.Visible = true;
            }
        }


        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // US addresses require a state from the drop-down and a ZIP; other countries hide the
            // drop-down and turn off both validators, leaving ZIP optional.
            if (ddlCountry.SelectedItem.Value == "US")
            {
                ddlParentState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                
                txtState.Visible = false;
                rfvZip.Visible = true;
                rfvZip.Enabled = true;

            }
            else
            {
                ddlParentState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;

                txtState.Visible = true;
                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }


        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearTextBox();
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            btnBack.CausesValidation = false;
            // EditUrl builds the module URL for the ManageCustomers control.
            Response.Redirect(EditUrl("ManageCustomers"));
        }

        private void ClearTextBox()
        {
            txtBusinessName.Text = string.Empty;
            txtFirstName.Text = string.Empty;
            txtLastName.Text = string.Empty;
            txtParentAddress.Text = string.Empty;
            txtAddress1.Text = string.Empty;
            txtParentCity.Text = string.Empty;
            // Both lists need an item with value "0", since assigning a SelectedValue that is not
            // in the list throws; customer type and txtState are left unchanged.
            ddlParentState.SelectedValue = "0";
            ddlCountry.SelectedValue = "0";
            txtParentZip.Text = string.Empty;
            txtParentHomePhone.Text = string.Empty;
            txtSecondPhone.Text = string.Empty;
            
            txtParentEmail.Text = string.Empty;
        }
    }
}
