/*
 * Lets a user maintain a list of ship-to addresses. The list is shared by a company role when one
 * is in session; otherwise it belongs to the user's own login. One MultiView switches between an
 * address grid and an add/edit form. The form's country drop-down drives the state drop-down:
 * countries with states in the database get a list, and the rest get a free-text box. The ID under
 * edit is kept in ViewState["ShipToID"], where a value above 0 turns the next save into an update.
 * The page to go back to is taken once from the request and kept in a hidden field.
 */
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Log.EventLog;
using System;
using System.Data;
using System.Web.UI.WebControls;
using DotNetNuke.Services.Localization;

namespace Valvilio.DNN.Modules.Registration {
    
    public partial class ManageShipTo : PortalModuleBase {

        #region PrivateVars
        private EventLogController objEventLog = new EventLogController();

        private RegistrationController objRegController = new RegistrationController();
        private ProductsController pc = new ProductsController();

        #endregion

        #region Event Handlers
        /// <summary>
        /// Page_Load run when the control is loaded
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {
                // The return page is copied into a hidden field on the first load, so it still
                // exists on the postback made by the Back button.
                hdReturnPage.Value = Request["ReturnPage"];

                mvMain.SetActiveView(viewEditAddress);
                BindGridShipTo();
                // Countries must be bound, with the default selected, before BindState, because
                // BindState reads the country selection.
                BindCountry();
                BindState();
            }
        }

        #endregion

        #region Bind & SQL
        public void BindGridShipTo(){
            // When a company role is in session, addresses are listed by that role. Otherwise they
            // are listed by the user's login.
            if (Session["CompanyRole"] != null){
                grdShipTo.DataSource = objRegController.ListShipToByRole(Session["CompanyRole"].ToString(), PortalId);
            }else{
                grdShipTo.DataSource = objRegController.ListShipTo(this.UserInfo.Username, PortalId);
            }
            grdShipTo.DataBind();
        }

        #region Buttons

        protected void btnAddShipTo_Click(object sender, EventArgs e) {
            RegShipToInfo shipTo = new RegShipToInfo();
            shipTo.CustomerID = 0;
            shipTo.FirstName = txtFirstName.Text;
            shipTo.LastName = txtLastName.Text;
            shipTo.Address1 = txtAddress.Text;
            shipTo.Address2 = txtAddress2.Text;
            shipTo.City = txtCity.Text;
            shipTo.Country = ddlCountry.SelectedValue;
            // "0" is the value of BindState's "select state" placeholder. When it is selected, the
            // free-text state box is saved instead.
            if (ddlState.SelectedValue != "0"){
                shipTo.State = ddlState.SelectedValue;
            }else{
                shipTo.State = txtState.Text;
            }

            shipTo.Zip = txtZip.Text;
            shipTo.PrimaryPhone = txtPriPhone.Text;
            shipTo.SecondaryPhone = txtSecPhone.Text;
            shipTo.Email = txtEmail.Text;
            shipTo.ShipMethod = txtShipMethod.Text;
            shipTo.DNNLogin = this.UserInfo.Username;
            shipTo.PortalID = this.PortalId;
            if (Session["CompanyRole"] != null){
                shipTo.DNNRole = Session["CompanyRole"].ToString();
            }else{
                shipTo.DNNRole = "";
            }
            
            // Convert.ToInt32 returns 0 for a missing ViewState entry, so with no earlier Edit
            // click the address is added. After an update the ID is reset to 0, so the next save
            // adds again.
            if (Convert.ToInt32(ViewState["ShipToID"]) > 0){
                shipTo.ShipToID = Convert.ToInt32(ViewState["ShipToID"]);
                objRegController.UpdateShipTo(shipTo);
                ViewState["ShipToID"] = 0;
            }else{
                objRegController.AddShipTo(shipTo);
            }

            BindGridShipTo();
            // ClearBoxes empties only the text boxes. The country and state drop-downs keep their
            // current selection.
            ClearBoxes();
            btnAddShipTo.Text = "Add Address";
            lblMessage.Visible = true;
            mvMain.SetActiveView(viewEditAddress);
        }

        #endregion

        protected void lkUpdate_Edit(object sender, EventArgs e){
            // The clicked link's naming container is the grid row, and the row's lblShipToID label
            // holds the ID. Convert.ToInt32 throws if that text is not a number.
            Label lbShipTo = (Label)((LinkButton)(sender)).NamingContainer.FindControl("lblShipToID");
            int shipto = Convert.ToInt32(lbShipTo.Text);
            // Only IDs above 0 switch the form to edit mode.
            if (shipto > 0){
                ViewState["ShipToID"] = shipto;
                BindShipToBoxes(shipto);
                btnAddShipTo.Text = "Update Ship To Address";
                lblAddShipTo.Text = "Update Ship To Address";
                lblMessage.Visible = false;
                mvMain.SetActiveView(viewAddAddress);
            }
        }
        private void BindShipToBoxes(int ShipToID){
            RegShipToInfo shipTo = objRegController.GetShipTo(ShipToID);
            txtFirstName.Text = shipTo.FirstName;
            txtLastName.Text = shipTo.LastName;
            txtAddress.Text = shipTo.Address1;
            txtAddress2.Text = shipTo.Address2;
            txtCity.Text = shipTo.City;
            ddlCountry.ClearSelection();
            if (ddlCountry.Items.FindByValue(shipTo.Country) != null){
                ddlCountry.Items.FindByValue(shipTo.Country).Selected = true;
            }
            // States are rebound after the stored country is selected, so the state list matches
            // that country. US and CA addresses pick their state from the list; other countries
            // put it in the text box.
            BindState();
            if ((shipTo.Country == "US") || (shipTo.Country == "CA")){
                ddlState.ClearSelection();
                ddlState.SelectedValue = shipTo.State;
            }else{
                txtState.Text = shipTo.State;
            }
            txtZip.Text = shipTo.Zip;
            txtPriPhone.Text = shipTo.PrimaryPhone;
            txtSecPhone.Text = shipTo.SecondaryPhone;
            txtEmail.Text = shipTo.Email;
            txtShipMethod.Text = shipTo.ShipMethod;
        }
        /// <summary>
        /// Used when user clicks on Delete in the GridView
        /// </summary>
        protected void grdShipTo_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e) {
            // The ID comes from the deleted row's lblShipToID label. The grid is then rebound, so
            // the row disappears.
            int delShipTo = Convert.ToInt32(((Label)grdShipTo.Rows[e.RowIndex].FindControl("lblShipToID")).Text);
            objRegController.DeleteShipTo(delShipTo);
            grdShipTo.EditIndex = -1;
            BindGridShipTo();
        }

        #endregion

        private void BindCountry() {
            ddlCountry.ClearSelection();
            DataSet dsCountries = objRegController.GetCountry();
            if (dsCountries != null) {
                ddlCountry.DataSource = dsCountries;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
            }

            string defCountry = "US";
            // The default country is "US" unless the module setting DefaultCountry is present. If
            // the default is not in the list, no item is marked selected.
            if (this.Settings["DefaultCountry"] != null) {
                defCountry = this.Settings["DefaultCountry"].ToString();

            }
            if (ddlCountry.Items.FindByValue(defCountry) != null) {
                ddlCountry.Items.FindByValue(defCountry).Selected = true;
            }
        }
        private void BindState() {

            string selcountry = "US";
            // "US" is also used when no country is selected or the selected value is "0".
            if ((ddlCountry.SelectedItem != null) && (ddlCountry.SelectedItem.Value != "0")) {
                selcountry = ddlCountry.SelectedItem.Value;
            }
            DataSet dsStates = objRegController.GetStates(selcountry);
            // A list is shown only when the first table has at least one row. Otherwise the state
            // drop-down and both state and zip validators are turned off, and the free-text state
            // box is shown.
            if ((dsStates != null) && (dsStates.Tables.Count > 0) && (dsStates.Tables[0].Rows.Count > 0)) {
                DataTable dtStates = dsStates.Tables[0];
                // A localized "select state" row with code "0" is inserted at the top of the table
                // before binding. Saving treats that code as "no state chosen from the list".
                DataRow dr = dtStates.NewRow();
                dr["State"] = Localization.GetString("Select_State.Text", this.LocalResourceFile);
                dr["StateCode"] = "0";
                dtStates.Rows.InsertAt(dr, 0);
                ddlState.DataSource = dsStates;
                ddlState.DataTextField = "State";
                ddlState.DataValueField = "StateCode";
                ddlState.DataBind();
                ddlState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;
                rfvZip.Visible = true;
                rfvZip.Enabled = true;
                ddlState.Focus();
            }else{
                ddlState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;
                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }
        private void SetCountryDropDown() {
            ddlCountry.ClearSelection();
            string defCountry = "US";
            if (this.Settings["DefaultCountry"] != null) {
                defCountry = this.Settings["DefaultCountry"].ToString();
            }
            // States are rebound only when the default country exists in the list.
            if (ddlCountry.Items.FindByValue(defCountry) != null) {
                ddlCountry.Items.FindByValue(defCountry).Selected = true;
                BindState();
            } 
        }
        protected void ddlCountry_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Changing the country rebuilds the state list, or swaps in the free-text box, for the
            // newly chosen country.
            BindState();
            txtState.Focus();
        }


        protected void btnShowAddShipToScreen_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewAddAddress);
            lblMessage.Visible = false;
            // The button and the heading are reset here because the edit handler relabels them
            // "Update Ship To Address".
            btnAddShipTo.Text = "Add Ship To Address";
            lblAddShipTo.Text = "Add Ship To Address";
            ClearBoxes();
             
        }

        /// <summary>
        /// Used when user clicks on Cancel button on the Add Address View
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e) {
            // The ID is reset so that a later save from the add screen adds an address instead of
            // updating the one that was cancelled.
            ViewState["ShipToID"] = 0;
            mvMain.SetActiveView(viewEditAddress);
        }
        /// <summary>
        /// Used when user clicks on Back Button
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e) {
            string returnPage = "Step1";
            // A missing or empty return page counts as "Step1". Any other value goes to the cart.
            // For example, "Cart" or "xyz" both lead to EditUrl("Cart").
            if ((hdReturnPage.Value != null) && (hdReturnPage.Value != "")){
                returnPage = hdReturnPage.Value;
            }
            if (returnPage == "Step1"){
                Response.Redirect(EditUrl("Step1"));
            }else{
                Response.Redirect(EditUrl("Cart"));
            }
        }
        private void ClearBoxes() {
            txtFirstName.Text = "";
            txtLastName.Text = "";
            txtAddress.Text = "";
            txtAddress2.Text = "";
            txtCity.Text = "";
            txtState.Text = "";
            txtZip.Text = "";
            txtPriPhone.Text = "";
            txtSecPhone.Text = "";
            txtEmail.Text = "";
            txtShipMethod.Text = "";
        }
    }
}
