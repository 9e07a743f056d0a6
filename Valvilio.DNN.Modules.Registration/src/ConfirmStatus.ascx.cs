/*
 * Renders the read-only confirmation screen shown after a registration purchase, and sends the
 * user onward when they click the submit link. On the first GET, Page_Load reads the customer,
 * billing, cart, invoice, discount and surcharge objects that earlier steps left in Session. It
 * fills the labels and shows or hides table rows, with PopulateForm and SetSettings handling the
 * customer details and the extra attributes. Money is formatted through GetMyCurrency, and module
 * Settings decide logo, moderation, headings and redirects. Page_Unload then sets those Session
 * keys to null, so the confirmation data lives for one rendering only.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DotNetNuke.Entities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Common;
using DotNetNuke.Security.Roles;
using System.Collections.Generic;
using System.Data;
using System.Web.Configuration;
using System.Net.Mail;
using System.Globalization;
using System.Net.Security;
using DotNetNuke.Services.Localization;
using Valvilio.DNN.Modules.BillingMgr;
using System.Web;
using Valvilio.Modules.Common;
using Newtonsoft.Json;

namespace Valvilio.DNN.Modules.Registration
{
    using DNNEntities = DotNetNuke.Entities.Modules;
    using DNNServices = DotNetNuke.Services;
    using FormBuilder;
    using Recaptcha;

    public partial class ConfirmStatus : DNNEntities.PortalModuleBase
    {
        #region Private Members

        private DNNServices.Log.EventLog.EventLogController objEventLog = new DNNServices.Log.EventLog.EventLogController();
        
        /// <summary>Registration controller for business calculations.</summary>
        private RegistrationController rc = new RegistrationController();
        
        /// <summary>Merchant controller for accessing merchant information.</summary>
        private MerchantController mc = new MerchantController();

        #endregion Private Members

        #region Event Handlers

        protected void Page_Init(object sender, EventArgs e)
        {
            
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // All filling happens on the first request only; on a postback, such as the submit
            // click, the labels keep their values through view state, and the Session data has
            // already been cleared by Page_Unload.
            if (!Page.IsPostBack)
            {
                
                    if (Session["RegCustomerInfo"] != null)
                    {
                        RegCustomerInfo customer = (RegCustomerInfo)Session["RegCustomerInfo"];
                        
                        PopulateForm(customer);

                        // The setting can only switch the quantity row on. PopulateForm may
                        // already have shown it from the product's own ShowQuantity flag, so
                        // neither source hides it.
                        if (GetSettingsValue("ShowQuantity"))
                        {
                            trQuantity.Visible = true;
                        }

                        if (Session["InvoiceNo"] != null)
                        {
                            lblInvoiceNo.Text = Session["InvoiceNo"].ToString();
                            trInvoiceNo.Visible = true;
                        }

                        SetSettings(customer);
                    }
                    
                    // Both the billing and cart objects must be present; if either is missing, the
                    // whole product, price, logo and recurring section keeps its markup defaults.
                    if (Session["RegBillingAccountInfo"] != null && Session["RegCartConfirm"] != null)
                    {
                        RegBillingAccountInfo billing = (RegBillingAccountInfo)Session["RegBillingAccountInfo"];
                        lblPaymentType.Text = billing.PaymentType;
                        RegProductsInfo getProd = (RegProductsInfo)Session["RegCartConfirm"];
                        lblQuantity.Text = getProd.Quantity.ToString();
                        decimal price = getProd.Price;
                        lblPrice.Text = price.ToString("C", GetMyCurrency());
                        // A free or negative-priced item hides both the price and the payment type
                        // rows, so nothing shows a zero charge.
                        if (price <= 0)
                        {
                            trPrice.Visible = false;
                            trPaymentType.Visible = false;
                        }
                        lblItem.Text = getProd.ProductName;

                        // With BillMgrIntegrated true, the logo comes from the merchant record and
                        // a null merchant leaves the markup's image. Otherwise the module's
                        // RegLogo setting is used, with a relative sample image as fallback.
                        if (GetSettingsValue("BillMgrIntegrated"))
                        {
                            MerchantInfo merch = mc.BillMgrListMerchant(PortalId);
                            if (merch != null)
                            {
                                imgMerchantLogo.Src = PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" + merch.Logo;
                            }
                        }
                        else
                        {

                            if (Settings["RegLogo"] != null)
                            {
                                imgMerchantLogo.Src = PortalSettings.HomeDirectory + "ValvilioRegPro/Images/" + Settings["RegLogo"];
                            }
                            else
                            {
                                imgMerchantLogo.Src = "Images/samplelogo.png";
                            }
                        }
                        DateTime recurDate = DateTime.Now;
                        if ((getProd.Recurring == true) && (getProd.Price > 0))
                        {
                            
                            
                            if (getProd.RecurAmount > 0)
                            {
                                switch (getProd.RecurStartDateSetup)
                                {
                                    case "StartNow":
                                        recurDate = DateTime.Now;
                                        break;

                                    case "StartXDays":
                                        // RecurringStartDate is converted to a day count here, so
                                        // a non-numeric value makes Convert.ToInt32 throw; for
                                        // example, 5 moves the date five business days past today.
                                        recurDate = ValvilioSubscription.AddBusinessDays(DateTime.Now, Convert.ToInt32(getProd.RecurringStartDate));
                                        break;

                                    case "PreDefined":
                                        recurDate = ValvilioRegExtensions.GetRecurStartDate(getProd);
                                        break;
                                }

                               

                                if (Convert.ToString(Settings["Moderate"]) == "ModerateInvoices")
                                {
                                    lblRecurDate1.Text = Localization.GetString("lblPendingDate.Text", LocalResourceFile);
                                }
                                else
                                {
                                    lblRecurDate1.Text = recurDate.ToShortDateString();
                                }
                                lblRecurAmt1.Text = getProd.RecurAmount.ToString("C", GetMyCurrency());
                              
                                
                                lblRecurAmt1.Visible = true;
                                trRecur1.Visible = true;
                            }
                            if (getProd.RecurringOccurances > 1)
                            {
                                // An occurrence count of exactly 9999 hides the price row and
                                // skips the second recurring row and the interval text; any other
                                // count above 1 gets them.
                                if (getProd.RecurringOccurances == 9999)
                                {
                                    trPrice.Visible = false;
                                    
                                }
                                else
                                {
                                    trRecur2.Visible = true;
                                    lblRecurAmt2.Text = lblRecurAmt1.Text;
                                    if (Convert.ToString(Settings["Moderate"]) == "ModerateInvoices")
                                    {
                                        lblRecurDate2.Text = Localization.GetString("lblPendingDate.Text", LocalResourceFile);
                                    }
                                    else
                                    {
                                        lblRecurDate2.Text = ValvilioRegExtensions.GetLastRecurDate(getProd, recurDate).ToShortDateString();
                                    }
                                    // For example, an interval of "Month" with 12 occurrences
                                    // reads "Month (12 times)".
                                    lblRecurInterval.Text = getProd.SubscriptionInterval + " (" + getProd.RecurringOccurances + " times)";
                                }
                            }
                            if (getProd.RecurDepositAmount > 0)
                            {
                                lblDeposit.Text = getProd.RecurDepositAmount.ToString("C", GetMyCurrency());
                                lblDepositLabel.Text = Localization.GetString("Deposit.Text", LocalResourceFile);

                                // PayNow must be the exact string "true" (case-sensitive). In that
                                // case the deposit and recurring rows are hidden and lblPrice2 is
                                // shown under the "due on" label.
                                if (Session["PayNow"] != null && Session["PayNow"].ToString() == "true")
                                {
                                    trDeposit.Visible = false;
                                    lblDueLabel.Text = Localization.GetString("DueOn.Text", LocalResourceFile);
                                    lblRecurAmt1.Visible = false;
                                    lblPrice2.Visible = true;
                                    trRecur1.Visible = false;
                                    trRecurInterval.Visible = false;
                                }
                                else 
                                {
                                    
                                    // Without PayNow, the deposit row and first recurring row are
                                    // shown even when RecurAmount is zero and trRecur1 was not
                                    // made visible above.
                                    trDeposit.Visible = true;
                                    trRecur1.Visible = true;
                                    lblPrice2.Visible = false;
                                    lblDueLabel.Text = Localization.GetString("FirstPaymentDueOn.Text", LocalResourceFile);

                                    if (getProd.RecurringOccurances == 9999)
                                    {
                                        // For the 9999 case, the price label shows one recurring
                                        // amount instead of a total, and a non-empty RecurMsg
                                        // replaces the deposit label text with a colon appended.
                                        lblPrice.Text = getProd.RecurAmount.ToString("C", GetMyCurrency());

                                        if (!String.IsNullOrEmpty(getProd.RecurMsg))
                                        {
                                            lblDepositLabel.Text = getProd.RecurMsg + ":";
                                        }

                                    }
                                    else
                                    {
                                        // For a fixed count, the total is every installment plus
                                        // the deposit. For example, 4 payments of 25.00 with a
                                        // 50.00 deposit gives 4 × 25 + 50 = 150.00.
                                        lblPrice.Text = ((getProd.RecurAmount * getProd.RecurringOccurances) + getProd.RecurDepositAmount).ToString("C", GetMyCurrency());
                                        trRecur2.Visible = true;
                                        trRecurInterval.Visible = true;
                                    }
                                    
                                }
                            }
                        }
                    }

                    if (Session["PaymentStatusInfo"] != null && Session["PayHistID"] != null)
                    {
                        int payHistId = 0;
                        // A PayHistID that does not parse leaves payHistId at 0 before the lookup;
                        // the status message is localized text and does not depend on the lookup
                        // result.
                        int.TryParse(Session["PayHistID"].ToString(), out payHistId);
                        var payHist = rc.GetPaymentHistory(payHistId);
                        

                        lblStatus.Text = Localization.GetString("ConfirmStatusMsg.Text", LocalResourceFile);
                        
                    }


                    // The Length > 1 test ignores empty and single-character descriptions, and the
                    // same threshold applies to PayInFullDesc below.
                    if (Session["DiscountDesc"] != null && Session["DiscountDesc"].ToString().Length > 1)
                    {
                        trDiscountDesc.Visible = true;
                        lblDiscountDesc.Text = Session["DiscountDesc"].ToString();
                    }

                    if (Session["PayInFullDesc"] != null && Session["PayInFullDesc"].ToString().Length > 1)
                    {
                        trDiscountDesc.Visible = true;
                        // The pay-in-full text is appended in its own div after any discount
                        // description, so both can show in the same row.
                        lblDiscountDesc.Text += string.Format("<div>{0}</div>", Session["PayInFullDesc"]);
                    }


                    if (Session["SurchargeAmount"] != null)
                    {
                        // Convert.ToDecimal throws if the stored value cannot be converted. Only a
                        // positive surcharge shows the row, so zero or negative amounts stay
                        // hidden.
                        decimal surchargeAmt = Convert.ToDecimal(Session["SurchargeAmount"]);
                        if (surchargeAmt > 0)
                        {
                            trSurcharge.Visible = true;
                            lblSurcharge.Text = surchargeAmt.ToString("C", GetMyCurrency());
                        }
                    }
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {

            #region  Clear up Session Objects as not needed

            // Clearing these keys when this handler runs ends the registration flow's Session
            // state, so a reload of this page finds no customer or cart and renders only markup
            // defaults.
            Session["UserInfo"] = null;
            Session["RegCustomerInfo"] = null;
            Session["RegCustomerAttributesInfo"] = null;
            Session["RegBillingAccountInfo"] = null;
            Session["RegCart"] = null;
            Session["RegCartConfirm"] = null;
            Session["RegCartStep1"] = null;
            Session["InvoiceNo"] = null;
            Session["FreeTrial"] = null;
            // This key carries the TabModuleId suffix, so only this module instance's control type
            // data is cleared.
            Session["CustomControlsTypesInfo" + TabModuleId] = null;
            Session["DiscountFirstPayment"] = null;
            Session["RecurringAmount"] = null;
            Session["CouponAmount"] = null;
            Session["CouponCode"] = null;
            Session[RegFileUploads.Key] = null;
            Session["RecurStartYear"] = null;
            Session["PayNow"] = null;
            Session["PayInFullDesc"] = null;
            Session["worldPayEchoData"] = null;
            Session["worldPayOrderCode"] = null;
            Session["BankHosted_Redirect"] = null;
            Session["MD"] = null;
            Session["PARes"] = null;
            Session["PAResponse"] = null;
            Session["PaypalCheckout"] = null;
            Session["PayMethodID"] = null;
            Session["SurchargeAmount"] = null;
            Session["SurchargePercent"] = null;
            Session["SubTotal"] = null;
            Session["PayHistID"] = null;
            Session["PaymentStatusInfo"] = null;
            Session["WSStatus"] = null;
            Session["SubscriptionInfo"] = null;

            #endregion
        }

        #endregion Event Handlers

        /// <summary>
        /// Every customer value is HTML-encoded before it reaches a label, because Label writes its
        /// Text into the page as markup.
        /// </summary>
        private void PopulateForm(RegCustomerInfo customer)
        {
            if (!String.IsNullOrEmpty(customer.CompanyName))
            {
                trCompanyName.Visible = true;
                lblCompanyName.Text = HttpUtility.HtmlEncode(customer.CompanyName);
                lblCustomerCompanyName.Text = HttpUtility.HtmlEncode(customer.CompanyName);
            }
            lblCustomerFullName.Text = HttpUtility.HtmlEncode(customer.FirstName + " " + customer.LastName);
            lblCustomerAddress.Text = HttpUtility.HtmlEncode(customer.Address1);
            lblCustomerRegionInfo.Text = HttpUtility.HtmlEncode(customer.City + ", " + customer.StateText + " " + customer.Zip);

            lblParentLastName.Text = HttpUtility.HtmlEncode(customer.LastName);
            lblParentFirstName.Text = HttpUtility.HtmlEncode(customer.FirstName);
            lblParentEmail.Text = HttpUtility.HtmlEncode(customer.Email);

            // A missing UserRegSetup setting becomes an empty string, so the comparison below is
            // simply false rather than failing on null.
            string userReg = Convert.ToString(Settings["UserRegSetup"] ?? string.Empty);

            if (userReg == "UseEmail")
            {
                trNote.Visible = true;
                // PleaseNoteMessage is a localized format string; its {0} placeholder receives the
                // encoded DNN username.
                lblEmailUserName.Text = String.Format(Localization.GetString("PleaseNoteMessage.Text", LocalResourceFile), HttpUtility.HtmlEncode(UserInfo.Username));
            }
            lblParentState.Text = HttpUtility.HtmlEncode(customer.State);
            lblCountry.Text = HttpUtility.HtmlEncode(customer.Country);
            lblParentZip.Text = HttpUtility.HtmlEncode(customer.Zip);
            if (!String.IsNullOrEmpty(customer.Address1))
            {
                lblParentAddress.Text = HttpUtility.HtmlEncode(customer.Address1);
            }
            if (!String.IsNullOrEmpty(customer.City))
            {
                lblParentCity.Text = HttpUtility.HtmlEncode(customer.City);
                trCity.Visible = true;
            }

            if (customer.State != "0")
            {
                lblParentState.Text = HttpUtility.HtmlEncode(customer.State);
            }
            lblCountry.Text = HttpUtility.HtmlEncode(customer.Country);
            if (!String.IsNullOrEmpty(customer.Zip))
            {
                lblParentZip.Text = HttpUtility.HtmlEncode(customer.Zip);

            }
            if (!String.IsNullOrEmpty(customer.WorkPhone))
            {
                lblWorkPhone.Text = HttpUtility.HtmlEncode(customer.WorkPhone);
                trWorkPhone.Visible = true;

            }
            if (!String.IsNullOrEmpty(customer.CellPhone))
            {
                lblCellPhone.Text = HttpUtility.HtmlEncode(customer.CellPhone);
                trCellPhone.Visible = true;

            }
            if (!String.IsNullOrEmpty(customer.HomePhone))
            {
                lblHomePhone.Text = HttpUtility.HtmlEncode(customer.HomePhone);
                trHomePhone.Visible = true;

            }


            // The username row is shown if either the current DNN user or the customer record has
            // a login name.
            if (!String.IsNullOrEmpty(UserInfo.Username) || !String.IsNullOrEmpty(customer.DNNLogin))
            {
                trUserName.Visible = true;
            }

            // Authenticated visitors see their DNN username; anonymous visitors see the DNNLogin
            // captured on the customer record.
            if (Context.User.Identity.IsAuthenticated)
            {
                lblUserName.Text = HttpUtility.HtmlEncode(UserInfo.Username);
            }
            else
            {
                lblUserName.Text = HttpUtility.HtmlEncode(customer.DNNLogin);
            }

            // The cart object is read again here, and a null is tolerated, so the form still fills
            // when the cart is absent.
            RegProductsInfo prod = (RegProductsInfo)Session["RegCartConfirm"];

            if (prod != null)
            {
                if (prod.ShowQuantity != false)
                {
                    trQuantity.Visible = prod.ShowQuantity;
                }
            }

            if (Settings["ShowInvoiceNo"] != null)
            {
                bool bShowInvoice = false;
                // An unparseable ShowInvoiceNo value leaves bShowInvoice false and hides the row,
                // unless Page_Load shows it later for a Session invoice number.
                bool.TryParse(Settings["ShowInvoiceNo"].ToString(), out bShowInvoice);
                trInvoiceNo.Visible = bShowInvoice;
            }

            // Settings of two characters or fewer are ignored for the heading and title, leaving
            // the markup text in place.
            if (Settings["SubmitMessage"] != null && Settings["SubmitMessage"].ToString().Length > 2)
            {
                lblHead.Text = Settings["SubmitMessage"].ToString();
            }

            if (Settings["ConfirmStatusPageTitle"] != null && Settings["ConfirmStatusPageTitle"].ToString().Length > 2)
            {
                lblCustInfoTitle.Text = Settings["ConfirmStatusPageTitle"].ToString();
            }

        }

        /// <summary>
        /// Handles setting the additional registration attributes.
        /// </summary>
        /// <param name="cust">Additional Attributes for the Customer</param>
        private void SetSettings(RegCustomerInfo cust)
        {
            List<RegCustomerAttributeInfo> customerAttrList;

            // This reads the same Session as the page's Session property, through
            // HttpContext.Current.
            if (System.Web.HttpContext.Current.Session["RegCustomerAttributesInfo"] != null)
            {
                customerAttrList = (List<RegCustomerAttributeInfo>)System.Web.HttpContext.Current.Session["RegCustomerAttributesInfo"];

                // The attributes title row appears only when attributes exist and the title
                // setting is longer than two characters.
                if (Settings["ConfirmStatusAddlInfoTitle"] != null && Settings["ConfirmStatusAddlInfoTitle"].ToString().Length > 2)
                {
                    trCustomFieldsTitle.Visible = true;
                    lblCustomFieldsTitle.Text = Settings["ConfirmStatusAddlInfoTitle"].ToString();
                }

                tblCustomFields.Visible = true;
            }
            else
            {
                // With no attributes in Session, an empty list makes the loop below add nothing,
                // and tblCustomFields keeps its markup visibility.
                customerAttrList = new List<RegCustomerAttributeInfo>();
            }

            // Add each of the attributes for the Customer to the Confirmation Display
            foreach (RegCustomerAttributeInfo attr in customerAttrList)
            {
                // Rows are appended after whatever rows the table already holds in markup, one
                // name and value pair per row, in list order.
                System.Web.UI.HtmlControls.HtmlTableRow tr = new System.Web.UI.HtmlControls.HtmlTableRow();

                System.Web.UI.HtmlControls.HtmlTableCell td1 = new System.Web.UI.HtmlControls.HtmlTableCell();
                // InnerText HTML-encodes the attribute name and value, unlike the Label
                // assignments elsewhere.
                td1.InnerText = attr.Name;
                td1.Style.Add("width", "50%");
                tr.Cells.Add(td1);

                System.Web.UI.HtmlControls.HtmlTableCell td2 = new System.Web.UI.HtmlControls.HtmlTableCell();
                td2.InnerText = attr.Value;
                tr.Cells.Add(td2);

                tblCustomFields.Rows.Add(tr);
            }
        }

        #region Utility Methods

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // RoleRedirectURL holds a role id and a URL joined by the first underscore. For
            // example, "12_/members" gives role 12 and URL "/members".
            string roleRedirectValue = Convert.ToString(Settings["RoleRedirectURL"]);
            if (!String.IsNullOrEmpty(roleRedirectValue))
            {
                int roleRedirectIndex = roleRedirectValue.IndexOf('_');
                if (roleRedirectIndex > -1)
                {
                    string url = roleRedirectValue.Substring(roleRedirectIndex + 1).Trim();
                    if (url.Length > 0)
                    {
                        // A non-numeric prefix makes Convert.ToInt32 throw, and a role id of zero
                        // or less skips the role check.
                        int roleId = Convert.ToInt32(roleRedirectValue.Substring(0, roleRedirectIndex));
                        if (roleId > 0)
                        {

                            UserRoleInfo userRoleInfo = new RoleController().GetUserRole(PortalId, UserId, roleId);
                            if (userRoleInfo != null)
                            {
                                // Response.Redirect ends the response by default, so later
                                // redirects run only when this one is not taken. The user must
                                // already hold the role for this portal.
                                Response.Redirect(url);
                            }
                        }
                    }
                }
            }

            // The success redirect applies when no role-based redirect was taken, and the portal
            // home tab is the final fallback.
            string redirectPage = Convert.ToString(Settings["SuccessRedirectURL"]);
            if (!String.IsNullOrEmpty(redirectPage))
            {
                Response.Redirect(redirectPage);
            }

            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.HomeTabId));
        }

        /// <summary>
        /// Determines whether the module setting has been set and if so, converts 
        /// the string to a boolean value and returns it.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            // Missing keys and values that are not "true" or "false" (ignoring case) both yield
            // false; "yes", for example, returns false.
            bool returnValue = false;

            if (!String.IsNullOrEmpty(key) && Settings[key] != null)
                Boolean.TryParse(Settings[key].ToString(), out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Get the NumberFormatInfo for the selected currency
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // The format comes from Session, so when CurrencyFormat is absent the cast yields null
            // and ToString("C", null) falls back to the current culture's currency format.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        #endregion
    }
}
