using DotNetNuke.Entities.Modules;
using System;
using System.Web.UI.WebControls;
using Valvilio.Modules.Gateway.AuthCIM;

namespace Valvilio.DNN.Modules.Registration {

    /// <summary>
    /// The user's Authorize.Net customer payment profiles (CIM), read through the gateway with the Registration
    /// module's credentials; shown on My Account when that module uses Authorize.Net with CIM. When the gateway
    /// refuses, its answer is shown.
    /// </summary>
    public class AuthCIM : PortalModuleBase {

        protected Label lblMessage;
        protected GridView grdPaymentProfiles;

        private RegistrationController objRegController = new RegistrationController();
        private MyRegToolBox regToolBox = new MyRegToolBox();

        /// <summary>
        /// The page of the Registration module whose gateway settings are used.
        /// </summary>
        public int RegTabID { get; set; }

        /// <summary>
        /// The customer's profile ID at Authorize.Net.
        /// </summary>
        public string AuthCustomerID { get; set; }

        protected void Page_Load(object sender, EventArgs e) {
            RegCustomer customer = new RegCustomer(objRegController.GetCustomer(this.UserInfo.Username) ?? new RegCustomerInfo());
            customer.AuthCustomerID = AuthCustomerID;
            var result = GetCustomerProfile.Run(regToolBox.GetRegSettingString(RegTabID, "MerchantID"),
                regToolBox.GetRegSettingString(RegTabID, "RegKey"), regToolBox.GetRegSettingBool(RegTabID, "TestMode"), customer);
            if (result.Success) {
                grdPaymentProfiles.DataSource = result.CustomerPayments;
                grdPaymentProfiles.DataBind();
            } else {
                lblMessage.Text = result.ErrorCode + " " + result.ErrorMessage;
                lblMessage.Visible = true;
            }
        }
    }
}
