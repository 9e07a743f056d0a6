/*
 * Builds the first checkout step. BuildCart prices the chosen product from the quantity, the role
 * discounts of the buyer and a valid coupon, and it writes the coupon and discount details to
 * session on every call. On RegForm's submit, the customer, the cart and, for a new buyer, a
 * UserInfo not yet created are stored in session. The confirmation and payment state is cleared,
 * and the buyer goes on to Step2. With SinglePageCheckout, Step2 is loaded in Page_Init whenever a
 * cart exists, so after the submit it shows below on this same page.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// First checkout step: the product with its quantity, role discounts and coupon, the registration fields
    /// (RegForm) and the ship-to address book. It puts in session what Step2 reads, then goes to Step2; with
    /// SinglePageCheckout, Step2 shows below on this page.
    /// </summary>
    public partial class Step1 : RegistrationModuleBase
    {
        private RegistrationController rc = new RegistrationController();
        private ProductsController pc = new ProductsController();
        private CouponsController cc = new CouponsController();
        private RegQtyDiscount qtyDiscount = new RegQtyDiscount();

        /// <summary>
        /// The store's currency format, which Page_Init stores so that labels here and in Confirm
        /// format prices the same way.
        /// </summary>
        private NumberFormatInfo Currency => (NumberFormatInfo)Session["CurrencyFormat"];

        protected void Page_Init(object sender, EventArgs e)
        {
            var culture = Convert.ToString(Settings["StoreCurrency"]);
            // An empty StoreCurrency setting falls back to en-US.
            Session["CurrencyFormat"] = new CultureInfo(string.IsNullOrEmpty(culture) ? "en-US" : culture).NumberFormat;
            // The submit handler is wired in Init, before postback events are raised, so RegForm's
            // submit reaches RegForm_Submit.
            ucRegForm.ButtonClickSubmitParent += RegForm_Submit;
            // Step2 is added again on every request while a cart exists, because a control loaded
            // at run time must be recreated before load to get its view state and postback events.
            if (GetSettingsValue("SinglePageCheckout") && Session["RegCart"] != null)
            {
                var step2 = (Step2)LoadControl("Step2.ascx");
                step2.ID = "Step2";
                step2.ModuleConfiguration = ModuleConfiguration;
                plhStep2.Controls.Add(step2);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ucRegForm.ShowCaptcha = GetSettingsValue("ShowCaptcha");
            ucRegForm.CaptchaPublicKey = Convert.ToString(Settings["CaptchaPublicKey"]);
            ucRegForm.CaptchaPrivateKey = Convert.ToString(Settings["CaptchaPrivateKey"]);
            // The row visibility is set on every request. A logged-in buyer sees no username or
            // password rows; with UseEmail the email serves as the username, so only that row is
            // hidden.
            if (Request.IsAuthenticated)
            {
                ucRegForm.FindControl("trPasswordHeader").Visible = ucRegForm.FindControl("trUserName").Visible = false;
                ucRegForm.FindControl("trPassword").Visible = ucRegForm.FindControl("trPasswordConfirm").Visible = false;
            }
            else if (Convert.ToString(Settings["UserRegSetup"]) == "UseEmail")
            {
                ucRegForm.FindControl("trUserName").Visible = false;
            }
            if (Page.IsPostBack)
            {
                return;
            }
            trCoupon.Visible = GetSettingsValue("ShowCoupon");
            ucRegForm.FindControl("pnlClub").Visible = GetSettingsValue("ShowClubCode");
            hlShipTo.Visible = Request.IsAuthenticated;
            hlShipTo.NavigateUrl = EditUrl("ReturnPage", "Step1", "ManageShipTo");
            // Each product is listed by its HTML-encoded name and its price in the store currency,
            // with the ProductID as the value.
            foreach (DataRow row in pc.ListRegProducts(PortalId, TabModuleId, 0, UserId, false).Tables[0].Rows)
            {
                rblProducts.Items.Add(new ListItem(HttpUtility.HtmlEncode(row["ProductName"]) + " " + Convert.ToDecimal(row["Price"]).ToString("C", Currency), row["ProductID"].ToString()));
            }
            var cart = (RegProductsInfo)Session["RegCart"];
            // A cart from an earlier visit selects its product again and its quantity. For
            // example, the "0.##" format shows 3 as "3" and 2.50 as "2.5". If there is no cart,
            // the first product is chosen.
            var selected = cart == null ? null : rblProducts.Items.FindByValue(cart.ProductID.ToString());
            if (selected != null)
            {
                selected.Selected = true;
                txtQuantity.Text = cart.Quantity.ToString("0.##");
            }
            else if (rblProducts.Items.Count > 0)
            {
                rblProducts.SelectedIndex = 0;
            }
            // The session customer comes first, so values typed earlier return; otherwise a
            // logged-in buyer's stored record is used. The country defaults to US.
            var customer = (RegCustomerInfo)Session["RegCustomerInfo"] ?? (Request.IsAuthenticated ? rc.GetCustomer(UserInfo.Username) : null);
            ucRegForm.Country = string.IsNullOrEmpty(customer?.Country) ? "US" : customer.Country;
            if (customer != null)
            {
                ucRegForm.FirstName = customer.FirstName;
                ucRegForm.LastName = customer.LastName;
                ucRegForm.Email = customer.Email;
                ucRegForm.Address = customer.Address1;
                ucRegForm.Address1 = customer.Address2;
                ucRegForm.City = customer.City;
                ucRegForm.Zip = customer.Zip;
                ucRegForm.WorkPhone = customer.WorkPhone;
                ucRegForm.CompanyName = customer.CompanyName;
            }
            ShowPrice();
        }

        protected void rblProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowPrice();
        }

        protected void btnApplyCoupon_Click(object sender, EventArgs e)
        {
            // The invalid-coupon message is shown only for a code that is entered but rejected; an
            // empty code clears the message.
            lblMessage.Text = txtCoupon.Text.Trim().Length > 0 && GetCoupon() == null ? Localization.GetString("InvalidCoupon.Text", LocalResourceFile) : string.Empty;
            ShowPrice();
        }

        /// <summary>RegForm's submit: the buyer, the new user and the cart go in session for Step2.</summary>
        protected void RegForm_Submit(object sender, EventArgs e)
        {
            // The cart is built again here, so the price saved is the one for the current
            // selection, quantity and coupon, not the one shown earlier.
            if (!Page.IsValid)
            {
                return;
            }
            var cart = BuildCart();
            if (cart == null)
            {
                lblMessage.Text = Localization.GetString("NoProduct.Text", LocalResourceFile);
                return;
            }
            var form = ucRegForm;
            // The state falls back to the region field when no state is chosen, that is when it is
            // empty or "0".
            var customer = new RegCustomerInfo
            {
                FirstName = form.FirstName, LastName = form.LastName, Email = form.Email, Address1 = form.Address, Address2 = form.Address1,
                City = form.City, Country = form.Country, State = string.IsNullOrEmpty(form.State) || form.State == "0" ? form.Region : form.State,
                Zip = form.Zip, WorkPhone = form.WorkPhone, CellPhone = form.CellPhone, HomePhone = form.HomePhone, Fax = form.Fax,
                CompanyName = form.CompanyName, TaxID = form.TaxID, OwnerType = form.OwnerType, SignerFirstName = form.SignerFirstName,
                SignerLastName = form.SignerLastName, UDF = form.UDFValues, UDTB1 = form.TB1, UDTB2 = form.TB2, UDTB3 = form.TB3,
                Comments = form.Comments, Contact = form.Contact, IPAddress = Request.UserHostAddress, TabModuleId = TabModuleId, PortalID = PortalId
            };
            if (Request.IsAuthenticated)
            {
                customer.DNNLogin = UserInfo.Username;
                // A logged-in buyer needs no new account, so any pending UserInfo is dropped and
                // Confirm uses the current user.
                Session["UserInfo"] = null;
            }
            else
            {
                // A new buyer's login is the email under UseEmail and the typed username
                // otherwise; a login that already exists stops the submit.
                customer.DNNLogin = Convert.ToString(Settings["UserRegSetup"]) == "UseEmail" ? form.Email : form.UserName;
                if (UserController.GetUserByName(PortalId, customer.DNNLogin) != null)
                {
                    lblMessage.Text = Localization.GetString("UserExists.Text", LocalResourceFile);
                    return;
                }
                var user = new UserInfo { PortalID = PortalId, Username = customer.DNNLogin, FirstName = customer.FirstName, LastName = customer.LastName, DisplayName = customer.FirstName + " " + customer.LastName, Email = customer.Email };
                user.Membership.Password = form.Password;
                // The user is only prepared here; Confirm creates it after the payment is
                // approved.
                Session["UserInfo"] = user;
            }
            Session["ClubCode"] = string.IsNullOrEmpty(form.ClubCode) ? null : form.ClubCode;
            Session["RegCustomerInfo"] = customer;
            // RegCartStep1 keeps this step's own copy of the cart.
            Session["RegCart"] = Session["RegCartStep1"] = cart;
            // Clearing these makes Confirm take a fresh snapshot of the cart and keeps it from
            // treating the visit as a hosted-gateway return.
            Session["RegCartConfirm"] = Session["PayHistID"] = null;
            // InvoiceAmount is set to "NotSet" for the next step.
            Session["InvoiceAmount"] = "NotSet";
            // With SinglePageCheckout the buyer comes back to Step1, where Page_Init now finds the
            // cart and loads Step2 below.
            Response.Redirect(Globals.NavigateURL(string.Empty, "ctlname=" + (GetSettingsValue("SinglePageCheckout") ? "Step1" : "Step2")));
        }

        private void ShowPrice()
        {
            var cart = BuildCart();
            // With no product chosen the price label is empty, and the quantity row shows only
            // when the product allows a quantity.
            lblPrice.Text = cart == null ? string.Empty : cart.Price.ToString("C", Currency);
            lblDiscountDesc.Text = Convert.ToString(Session["DiscountDesc"]);
            trQuantity.Visible = cart != null && cart.ShowQuantity;
        }

        /// <summary>The chosen product at the quantity asked, less the buyer's role discounts and the coupon; null when none is chosen.</summary>
        private RegProductsInfo BuildCart()
        {
            int productId;
            var product = int.TryParse(rblProducts.SelectedValue, out productId) ? pc.GetRegProducts(productId) : null;
            if (product == null)
            {
                return null;
            }
            decimal quantity;
            // A quantity that does not parse, is zero or is negative counts as 1.
            product.Quantity = decimal.TryParse(txtQuantity.Text, out quantity) && quantity > 0 ? quantity : 1;
            decimal unitPrice = product.Price;
            // The role discount lowers unitPrice through ref and returns the text describing it.
            string discountDesc = qtyDiscount.GetProductDiscountLabelsByRole(product.ProductID, ref unitPrice, false, Currency);
            decimal price = unitPrice * product.Quantity;
            var coupon = GetCoupon();
            // The coupon keys are cleared on every call, so a coupon that has been removed or has
            // expired leaves no stale code or amount for later steps.
            Session["CouponCode"] = Session["CouponAmount"] = Session["DiscountFirstPayment"] = null;
            if (coupon != null)
            {
                // A fixed coupon amount takes precedence over a percentage, and the discount is
                // capped at the price. For example, a unit price of 18 and quantity 3 give 54; a
                // 10% coupon takes off 5.40 and leaves 48.60, while a fixed 60 coupon takes off 54
                // and leaves 0.
                decimal off = Math.Min(price, coupon.CouponAmount > 0 ? (decimal)coupon.CouponAmount : price * (decimal)coupon.DiscountPercent / 100);
                price -= off;
                discountDesc += "<div>-" + off.ToString("C", Currency) + "&nbsp;" + HttpUtility.HtmlEncode(coupon.CouponName) + "</div>";
                Session["CouponCode"] = coupon.CouponCode;
                Session["CouponAmount"] = off;
                Session["DiscountFirstPayment"] = coupon.DiscountFirstPaymentOnly;
            }
            Session["DiscountDesc"] = discountDesc;
            // Rounds to the currency's decimal digits, with halves away from zero, so with 2
            // digits 48.605 becomes 48.61. The rounded value is used as both Price and Step2Price.
            product.Price = product.Step2Price = Math.Round(price, Currency.CurrencyDecimalDigits, MidpointRounding.AwayFromZero);
            return product;
        }

        /// <summary>The coupon of the code entered, when it is valid today and not used up; otherwise null.</summary>
        private CouponsInfo GetCoupon()
        {
            var code = txtCoupon.Text.Trim();
            var coupon = code.Length == 0 ? null : cc.GetCoupon(code);
            // A coupon is rejected before its ValidFrom time or after its ValidTo day, and a
            // ValidTo in 1900 or earlier means no end date. A positive MaxUsage is a limit: the
            // coupon is rejected once its recorded uses in this portal reach it, while 0 means no
            // limit.
            if (coupon == null || coupon.ValidFrom > DateTime.Now || (coupon.ValidTo.Year > 1900 && coupon.ValidTo < DateTime.Today)
                || (coupon.MaxUsage > 0 && cc.GetCouponUsage(code, PortalId) >= coupon.MaxUsage))
            {
                return null;
            }
            return coupon;
        }

        /// <summary>
        /// Reads a module setting as a boolean. A setting that is missing or does not parse reads
        /// as false, and bool.TryParse ignores case.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out value);
            }
            return value;
        }
    }
}
