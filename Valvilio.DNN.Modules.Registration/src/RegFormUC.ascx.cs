/*
 * Runs a DotNetNuke registration form whose public properties read and write the form's server
 * controls directly, so a hosting module can prefill the fields and read them back. On the first
 * request the country list is bound before the state list, because BindState reads the selected
 * country. Changing the country rebinds the states. That switches between a state dropdown with
 * its required validators and a free-text region box for countries that return no state rows.
 * Submit checks the password when its row is shown, then the captcha when enabled, and only then
 * raises ButtonClickSubmitParent so the host can act on the entered data.
 */
using DotNetNuke.Entities.Modules;
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.Registration
{

    public partial class RegForm : PortalModuleBase
    {
        /// <summary>
        /// One controller instance per control, used only for the country and state lookups in
        /// BindCountry and BindState.
        /// </summary>
        private RegistrationController rc = new RegistrationController();

        /// <summary>
        /// The captcha container's visibility is also the switch that decides whether
        /// btnSubmit_Click validates the captcha, so hiding the container skips that check.
        /// </summary>
        public bool ShowCaptcha
        {
            get { return dvCaptcha.Visible; }
            set { dvCaptcha.Visible = value; }
        }

        public string FirstName
        {
            get { return txtParentFirstName.Text; }
            set { txtParentFirstName.Text = value; }
        }

        public string LastName
        {
            get { return txtParentLastName.Text; }
            set { txtParentLastName.Text = value; }
        }

        public string Address
        {
            get { return txtParentAddress.Text; }
            set { txtParentAddress.Text = value; }
        }

        public string Address1
        {
            get { return txtAddress1.Text; }
            set { txtAddress1.Text = value; }
        }

        public string City
        {
            get { return txtParentCity.Text; }
            set { txtParentCity.Text = value; }
        }

        /// <summary>
        /// Region reads the free-text box that BindState shows when the selected country has no
        /// state rows, while State reads the dropdown used when rows exist; only one of the two is
        /// visible at a time.
        /// </summary>
        public string Region
        {
            get { return txtState.Text; }
            set { txtState.Text = value; }
        }

        /// <summary>
        /// After BindState this returns "0" while the inserted placeholder row is still selected.
        /// </summary>
        public string State
        {
            get { return ddlParentState.SelectedValue; }
            set { ddlParentState.SelectedValue = value; }
        }

        public string Country
        {
            get { return ddlCountry.SelectedValue; }
            set { ddlCountry.SelectedValue = value; }
        }

        public string Zip
        {
            get { return txtParentZip.Text; }
            set { txtParentZip.Text = value; }
        }

        public string WorkPhone
        {
            get { return txtWorkPhone.Text; }
            set { txtWorkPhone.Text = value; }
        }

        public string CellPhone
        {
            get { return txtCellPhone.Text; }
            set { txtCellPhone.Text = value; }
        }

        public string HomePhone
        {
            get { return txtParentHomePhone.Text; }
            set { txtParentHomePhone.Text = value; }
        }

        public string Fax
        {
            get { return txtFax.Text; }
            set { txtFax.Text = value; }
        }

        public string CompanyName
        {
            get { return txtCompanyName.Text; }
            set { txtCompanyName.Text = value; }
        }

        public string TaxID
        {
            get { return txtTaxID.Text; }
            set { txtTaxID.Text = value; }
        }

        public string OwnerType
        {
            get { return ddlOwnerType.SelectedValue; }
            set { ddlOwnerType.SelectedValue = value; }
        }

        public string SignerFirstName
        {
            get { return txtSignerFirstName.Text; }
            set { txtSignerFirstName.Text = value; }
        }

        public string SignerLastName
        {
            get { return txtSignerLastName.Text; }
            set { txtSignerLastName.Text = value; }
        }

        public string TB1
        {
            get { return txtPDTB.Text; }
            set { txtPDTB.Text = value; }
        }

        public string TB2
        {
            get { return txtPDTB2.Text; }
            set { txtPDTB2.Text = value; }
        }

        public string TB3
        {
            get { return txtPDTB3.Text; }
            set { txtPDTB3.Text = value; }
        }

        public string TB4
        {
            get { return txtPDTB4.Text; }
            set { txtPDTB4.Text = value; }
        }

        public string TB5
        {
            get { return txtPDTB5.Text; }
            set { txtPDTB5.Text = value; }
        }

        public string TB6
        {
            get { return txtPDTB6.Text; }
            set { txtPDTB6.Text = value; }
        }

        public string TB7
        {
            get { return txtPDTB7.Text; }
            set { txtPDTB7.Text = value; }
        }

        public string TB8
        {
            get { return txtPDTB8.Text; }
            set { txtPDTB8.Text = value; }
        }

        public string TB9
        {
            get { return txtPDTB9.Text; }
            set { txtPDTB9.Text = value; }
        }

        public string TB10
        {
            get { return txtPDTB10.Text; }
            set { txtPDTB10.Text = value; }
        }

        public string TB11
        {
            get { return txtPDTB11.Text; }
            set { txtPDTB11.Text = value; }
        }

        public string TB12
        {
            get { return txtPDTB12.Text; }
            set { txtPDTB12.Text = value; }
        }

        public string TB14
        {
            get { return txtTB14.Text; }
            set { txtTB14.Text = value; }
        }

        public string TB15
        {
            get { return txtTB15.Text; }
            set { txtTB15.Text = value; }
        }

        public string TB16
        {
            get { return txtTB16.Text; }
            set { txtTB16.Text = value; }
        }

        public string Comments
        {
            get { return txtComments.Text; }
            set { txtComments.Text = value; }
        }

        public string Comments2
        {
            get { return txtComments2.Text; }
            set { txtComments2.Text = value; }
        }
        public string Comments3
        {
            get { return txtComments3.Text; }
            set { txtComments3.Text = value; }
        }
        public string Comments4
        {
            get { return txtComments4.Text; }
            set { txtComments4.Text = value; }
        }
        public string Comments5
        {
            get { return txtComments5.Text; }
            set { txtComments5.Text = value; }
        }
        public string Comments6
        {
            get { return txtComments6.Text; }
            set { txtComments6.Text = value; }
        }

        /// <summary>
        /// ListControl.Text gets the selected value and, when set, selects the item with that
        /// value, so this behaves like SelectedValue.
        /// </summary>
        public string UDFValues
        {
            get { return ddlUDFValues.Text; }
            set { ddlUDFValues.Text = value; }
        }

        public string CBL2TextboxMsg
        {
            get { return lblCBL2TextboxMsg.Text; }
            set { lblCBL2TextboxMsg.Text = value; }
        }

        public string CBL2
        {
            get { return txtCBL2.Text; }
            set { txtCBL2.Text = value; }
        }
        public string Email
        {
            get { return txtEmail.Text; }
            set { txtEmail.Text = value; }
        }

        public bool Contact
        {
            get { return chkContact.Checked; }
            set { chkContact.Checked = value; }
        }
        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value; }
        }

        public string PDLBText
        {
            get { return txtPDLBText.Text; }
            set { txtPDLBText.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public string PasswordTitle
        {
            get { return lblPasswordTitle.Text; }
            set { lblPasswordTitle.Text = value; }
        }

        public string ClubCode
        {
            get { return txtClubCode.Text; }
            set { txtClubCode.Text = value; }
        }

        public string CheckboxMsg
        {
            get { return lblCheckboxMsg.Text; }
            set { lblCheckboxMsg.Text = value; }
        }

        /// <summary>
        /// The captcha keys are write-only pass-throughs and need to be assigned before a submit
        /// calls recaptcha.Validate.
        /// </summary>
        public string CaptchaPrivateKey
        {
            set { recaptcha.PrivateKey = value; }
        }

        public string CaptchaPublicKey
        {
            set { recaptcha.PublicKey = value; }
        }

        /// <summary>
        /// Raised by btnSubmit_Click only after the password and captcha checks pass, with the
        /// button's own sender and arguments.
        /// </summary>
        public event EventHandler ButtonClickSubmitParent;

        protected void Page_Init(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lists are bound only on the first request. On postbacks the items come back from view
        /// state, so rebinding here would reset the user's country and state choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindCountry();
                BindState();
            }
        }

        /// <summary>
        /// Each gate returns without raising the event on failure, and each leaves a message
        /// visible: lblStatus from ValidPassword, or lblCaptchaMsg for the captcha.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The password rules apply only while the password row is visible, so a form without
            // that row submits with no password check.
            if (trPassword.Visible && !ValidPassword())
            {
                return;
            }
            if (ShowCaptcha)
            {
                recaptcha.Validate();
                if (recaptcha.IsValid)
                {
                    // Clears any earlier password or captcha message before handing off to the
                    // host. The non-captcha branch below raises the event without touching these
                    // labels.
                    lblStatus.Visible = false;
                    lblCaptchaMsg.Visible = false;
                    ButtonClickSubmitParent(sender, e);
                }
                else
                {
                    lblCaptchaMsg.Visible = true;
                }
            }
            else
            {
                ButtonClickSubmitParent(sender, e);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: non-empty, length at least
        /// Membership.MinRequiredPasswordLength, enough characters that are neither letters nor
        /// digits, then the configured strength regex if one is set. For example, with a minimum of
        /// 7 and one symbol required, "abc12345" passes length but has 0 symbols and fails, while
        /// "abc123!x" passes both.
        /// </summary>
        private bool ValidPassword()
        {
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                if (txtPassword.Text.Length >= System.Web.Security.Membership.MinRequiredPasswordLength)
                {
                    if (txtPassword.Text.Count(c => !char.IsLetterOrDigit(c)) >= System.Web.Security.Membership
                        .MinRequiredNonAlphanumericCharacters)
                    {
                        // An empty or null PasswordStrengthRegularExpression means no pattern is
                        // configured, so only the length and symbol counts apply.
                        if (string.IsNullOrEmpty(System.Web.Security.Membership.PasswordStrengthRegularExpression) ||
                            System.Text.RegularExpressions.Regex.IsMatch(txtPassword.Text,
                                System.Web.Security.Membership.PasswordStrengthRegularExpression))
                        {
                            return true;
                        }
                    }
                }
            }
            // The same fixed message is shown whichever of the checks failed.
            lblStatus.Text = "Password does not meet minimum password length of 7 characters";
            lblStatus.Visible = true;
            return false;
        }

        /// <summary>
        /// The selection is cleared first so the rebound list starts fresh. If GetCountry returns
        /// null, the dropdown keeps whatever items it already had. "Country" supplies the shown
        /// text and "Code" the value that BindState passes on.
        /// </summary>
        private void BindCountry()
        {
            ddlCountry.ClearSelection();
            var ds = rc.GetCountry();
            if (ds != null)
            {
                ddlCountry.DataSource = ds;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
            }
        }

        /// <summary>
        /// Rebinds the states for the newly chosen country, which also toggles the dropdown, the
        /// region box and their validators.
        /// </summary>
        protected void ddCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindState();
        }

        /// <summary>
        /// Whichever branch runs sets the visibility of both the dropdown and the region textbox,
        /// plus the two validators, so the state controls are never left half switched after a
        /// country change.
        /// </summary>
        private void BindState()
        {
            // COUNTRY INITIALIZES PAGE STATE DROPDOWN TO US BY DEFAULT 
            string country = "US";
            // With no selected item, or with the "0" item selected, the lookup falls back to "US".
            // For example, selecting a country with value "CA" queries "CA", while value "0"
            // queries "US".
            if (ddlCountry.SelectedItem != null)
            {
                if (ddlCountry.SelectedItem.Value != "0")
                {
                    country = ddlCountry.SelectedItem.Value;
                }
            }
            //GET STATES
            var ds = rc.GetStates(country);
            // CHECK IF DATA IS RETURNED FROM SERVER
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // SOME COUNTRIES HAVE ZERO STATES - SUCH AS CANADA (JUST REGIONS) 
                // THIS SHOWS DDL STATE IF STATES EXIST (SHOWS TEXTBOX IF NO STATES EXIST BUT A COUNTRY IS SELECTED)
                System.Data.DataTable dt = ds.Tables[0];
                // A placeholder row with value "0" is inserted at index 0 of the returned table
                // itself. The dropdown therefore opens on it, and State yields "0" until a real
                // state is picked.
                System.Data.DataRow dr = dt.NewRow();
                dr["State"] = "--Select State--";
                dr["StateCode"] = "0";
                dt.Rows.InsertAt(dr, 0);

                //DROPDOWN STATES
                ddlParentState.DataSource = ds;
                ddlParentState.DataTextField = "State";
                ddlParentState.DataValueField = "StateCode";
                ddlParentState.DataBind();
                ddlParentState.Visible = true;
                // TEXTBOX REGION
                txtState.Visible = false;
                // The state and zip validators are turned on only when a state list exists. In the
                // region-textbox case they are disabled, so neither field is required there.
                rfvState.Enabled = true;
                rfvState.Visible = true;
                rfvZip.Visible = true;
                rfvZip.Enabled = true;
            }
            else
            {
                // This branch covers a null result, no tables, or an empty first table, and each
                // of these is treated as a country without states.
                ddlParentState.Visible = false;
                // TEXTBOX REGION
                txtState.Visible = true;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }
    }
}
