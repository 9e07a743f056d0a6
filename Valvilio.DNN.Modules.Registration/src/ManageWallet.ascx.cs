/*
 * Lists, adds, edits and deletes saved payment methods (wallet entries). When
 * Session["CompanyRole"] is set, the list is taken by that role and new entries carry the role;
 * otherwise the list is the current user's. Add and edit share one form, and ViewState["WalletID"]
 * tells them apart: 0 means add and a positive id means update. Account numbers are encrypted
 * before they are saved and decrypted for the edit form and the masked list.
 */
using DotNetNuke.Entities.Modules;
using System;
using System.Web.UI.WebControls;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.DNN.Modules.Registration {

    /// <summary>
    /// The user's wallet: the saved payment methods that Step2 offers (its ManageWallet link) and the My Account
    /// wallet tab shows. The account number is stored encrypted, as Step2 decrypts it, and listed masked.
    /// </summary>
    public class ManageWallet : PortalModuleBase {

        protected MultiView mvMain;
        protected View viewWallet;
        protected View viewEditWallet;
        protected Label lblMessage;
        protected LinkButton btnBack;
        protected LinkButton btnShowAddWallet;
        protected GridView grdWallet;
        protected TextBox txtWalletName;
        protected TextBox txtBillingName;
        protected TextBox txtAddress1;
        protected TextBox txtCity;
        protected TextBox txtState;
        protected TextBox txtZip;
        protected DropDownList ddlCountry;
        protected DropDownList ddlPayType;
        protected TextBox txtAcctNo;
        protected RequiredFieldValidator rfvAcctNo;
        protected TextBox txtExpRoute;
        protected LinkButton btnSaveWallet;
        protected LinkButton btnCancel;

        private RegistrationController objRegController = new RegistrationController();
        private BillingMgr.GatewayHelper gwHelper = new BillingMgr.GatewayHelper();

        /// <summary>
        /// The page of the Registration module whose settings the wallet belongs to (set by My Account).
        /// </summary>
        public int regTabId { get; set; }

        protected void Page_Load(object sender, EventArgs e) {
            // The list, the country dropdown and the starting view are set up only on the first
            // request; after that they come back from view state.
            if (!Page.IsPostBack) {
                mvMain.SetActiveView(viewWallet);
                BindGridWallet();
                ddlCountry.DataSource = objRegController.GetCountry();
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
            }
        }

        public void BindGridWallet() {
            // A company role in session means the wallet is shared by that role, so the list is
            // taken by the role and not by the user.
            if (Session["CompanyRole"] != null) {
                grdWallet.DataSource = objRegController.ListWalletByRole(Session["CompanyRole"].ToString(), PortalId);
            } else {
                grdWallet.DataSource = objRegController.ListWallet(this.UserInfo.Username, PortalId);
            }
            grdWallet.DataBind();
        }

        /// <summary>
        /// The stored (encrypted) account number as the list shows it: decrypted and masked.
        /// </summary>
        protected string MaskAcctNo(object acctNo) {
            // A null result from decryption becomes an empty string before masking, so a row
            // without an account number still shows.
            return (gwHelper.DecryptMyData(acctNo as string) ?? "").MaskAccountNumber();
        }

        protected void btnShowAddWallet_Click(object sender, EventArgs e) {
            // Sets the form to add mode, so a wallet that was opened for editing and then left is
            // not overwritten.
            ViewState["WalletID"] = 0;
            ClearBoxes();
            lblMessage.Visible = false;
            mvMain.SetActiveView(viewEditWallet);
        }

        protected void btnSaveWallet_Click(object sender, EventArgs e) {
            // Nothing is saved while a validator on the form fails, for example when rfvAcctNo
            // finds no account number.
            if (!Page.IsValid) {
                return;
            }
            RegCustomerInfo customer = objRegController.GetCustomer(this.UserInfo.Username);
            RegWalletInfo wallet = new RegWalletInfo();
            // A user with no customer record saves the wallet with CustomerID 0; DNNLogin and
            // PortalID still tie it to the user.
            wallet.CustomerID = customer == null ? 0 : customer.CustomerID;
            wallet.WalletName = txtWalletName.Text;
            wallet.BillingName = txtBillingName.Text;
            wallet.Address1 = txtAddress1.Text;
            wallet.City = txtCity.Text;
            wallet.State = txtState.Text;
            wallet.Zip = txtZip.Text;
            wallet.Country = ddlCountry.SelectedValue;
            wallet.PayType = ddlPayType.SelectedValue;
            // The number is stored encrypted, the form Step2 and MaskAcctNo decrypt.
            wallet.AcctNo = txtAcctNo.Text.EncryptAcctNo();
            wallet.ExpRoute = txtExpRoute.Text;
            wallet.DNNLogin = this.UserInfo.Username;
            wallet.DNNRole = Session["CompanyRole"] != null ? Session["CompanyRole"].ToString() : "";
            wallet.PortalID = this.PortalId;

            // A positive WalletID in view state means an edit: that row is updated and the mode
            // goes back to add.
            if (Convert.ToInt32(ViewState["WalletID"]) > 0) {
                wallet.ID = Convert.ToInt32(ViewState["WalletID"]);
                objRegController.UpdateWallet(wallet);
                ViewState["WalletID"] = 0;
            } else {
                objRegController.AddWallet(wallet);
            }

            BindGridWallet();
            ClearBoxes();
            lblMessage.Visible = true;
            mvMain.SetActiveView(viewWallet);
        }

        protected void lkEditWallet_Click(object sender, EventArgs e) {
            // The clicked link's naming container is its grid row, whose lblWalletID label holds
            // the wallet's id.
            Label lblID = (Label)((LinkButton)sender).NamingContainer.FindControl("lblWalletID");
            RegWalletInfo wallet = objRegController.GetWallet(Convert.ToInt32(lblID.Text));
            // If the wallet is no longer found, the click does nothing and the list stays shown.
            if (wallet == null) {
                return;
            }
            ViewState["WalletID"] = wallet.ID;
            txtWalletName.Text = wallet.WalletName;
            txtBillingName.Text = wallet.BillingName;
            txtAddress1.Text = wallet.Address1;
            txtCity.Text = wallet.City;
            txtState.Text = wallet.State;
            txtZip.Text = wallet.Zip;
            ddlCountry.ClearSelection();
            // A stored country or pay type is selected only when the dropdown has it; a missing
            // value leaves nothing selected and does not throw.
            if (ddlCountry.Items.FindByValue(wallet.Country ?? "") != null) {
                ddlCountry.Items.FindByValue(wallet.Country).Selected = true;
            }
            ddlPayType.ClearSelection();
            if (ddlPayType.Items.FindByValue(wallet.PayType ?? "") != null) {
                ddlPayType.Items.FindByValue(wallet.PayType).Selected = true;
            }
            // The edit form shows the account number decrypted, and saving encrypts it again.
            txtAcctNo.Text = gwHelper.DecryptMyData(wallet.AcctNo);
            txtExpRoute.Text = wallet.ExpRoute;
            lblMessage.Visible = false;
            mvMain.SetActiveView(viewEditWallet);
        }

        protected void grdWallet_RowDeleting(object sender, GridViewDeleteEventArgs e) {
            // e.RowIndex picks the row being deleted, and the id is read from its label.
            int walletID = Convert.ToInt32(((Label)grdWallet.Rows[e.RowIndex].FindControl("lblWalletID")).Text);
            objRegController.DeleteWallet(walletID);
            BindGridWallet();
        }

        protected void btnCancel_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewWallet);
        }

        /// <summary>
        /// Back to the payment step that sent the user here.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e) {
            Response.Redirect(EditUrl("Step2"));
        }

        /// <summary>
        /// Empties only the text boxes; the country and pay-type dropdowns keep their selection.
        /// </summary>
        private void ClearBoxes() {
            txtWalletName.Text = "";
            txtBillingName.Text = "";
            txtAddress1.Text = "";
            txtCity.Text = "";
            txtState.Text = "";
            txtZip.Text = "";
            txtAcctNo.Text = "";
            txtExpRoute.Text = "";
        }
    }
}
