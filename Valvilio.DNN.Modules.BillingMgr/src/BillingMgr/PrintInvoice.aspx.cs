/*
 * Renders a printable invoice inside a DNN module. Page_Load reads the invoice ID from the query
 * string and the integration mode from module settings, then fills the page's labels and grid
 * through four controllers. The merchant block is bound first and also stores the merchant's tax
 * rate in session state under "Tax". The header must be bound before the customer, because it
 * returns the customer ID that BindCustomer looks up; line items and customer lookups both receive
 * the integration mode. Each bind step skips its labels when its lookup returns null, leaving them
 * as the markup declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DotNetNuke;
using DotNetNuke.Entities.Modules;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Common;

namespace Valvilio.DNN.Modules.BillingMgr
{
    public partial class PrintInvoice : PortalModuleBase
    {
        /// <summary>
        /// Controllers are created with each page instance and used by the bind methods below.
        /// </summary>
        BillingInvoiceController ic = new BillingInvoiceController();
        BillMgrRegistrationController rc = new BillMgrRegistrationController();
        MerchantController mc = new MerchantController();
        ProductController pc = new ProductController();

        protected void Page_Load(object sender, EventArgs e)
        {
            int invoiceID = 0;
            // With no InvoiceID, or an empty one, the page loads with nothing bound, not even the
            // merchant block.
            if (Request.QueryString["InvoiceID"] == null || Request.QueryString["InvoiceID"] == "") { return; }

            // A non-numeric value such as "abc" fails to parse and leaves invoiceID at 0, and
            // binding still goes on with that ID.
            int.TryParse(Request.QueryString["InvoiceID"], out invoiceID);
		

            // Defaults to "Standalone" when the module has no BillingMgrIntegration setting; the
            // value is only passed on to the detail and customer lookups.
            string integrationType = "Standalone";
            if (Settings["BillingMgrIntegration"] != null)
            {
                integrationType = Settings["BillingMgrIntegration"].ToString();
            }

            this.BindMerchant();

            // Returns 0 when the invoice is not found, and BindCustomer is then called with
            // customer ID 0.
            int customerID = this.BindInvoiceHeader(invoiceID);

            this.BindInvoiceDetails(invoiceID, integrationType);

            this.BindCustomer(customerID, integrationType);
        }

        public int BindInvoiceHeader(int invoiceID)
        {
            BillMgrInvoiceInfo objInv = ic.BillMgrGetInvoice(invoiceID);
            int retCustID = 0;

            if (objInv != null)
            {
                retCustID = objInv.CustomerID;
                this.lblInvoiceID.Text = Convert.ToString(objInv.InvoiceID);
                // The date uses a fixed month-first pattern regardless of culture, while the "c2"
                // amounts follow the current culture, e.g. 12.5 shows as $12.50 under en-US; the
                // balance uses "c", which takes the culture's default number of decimals.
                this.lblInvoiceDate.Text = objInv.InvoiceDate.ToString("MM/dd/yyyy");
                this.lblTax.Text = string.Format("{0:c2}", objInv.TaxTotal);
                this.lblSubTotal.Text = string.Format("{0:c2}", objInv.SubTotal);
                this.lblBalanceDue.Text = string.Format("{0:c}", objInv.GrandTotal);

                // Maps stored term codes to display text; any code not listed here is shown
                // exactly as stored.
                switch (objInv.Terms)
                {
                    case "Receipt":
                        this.lblTerms.Text = "Due On Receipt";
                        break;

                    case "DateSpecified":
                        this.lblTerms.Text = "Due On Date Specified";
                        break;

                    case "Net10":
                        this.lblTerms.Text = "Net 10";
                        break;

                    case "Net15":
                        this.lblTerms.Text = "Net15";
                        break;

                    case "Net30":
                        this.lblTerms.Text = "Net 30";
                        break;

                    case "Net45":
                        this.lblTerms.Text = "Net 45";
                        break;

                    case "Net60":
                        this.lblTerms.Text = "Net 60";
                        break;

                    default:
                        this.lblTerms.Text = objInv.Terms;
                        break;
                }
                

                // Discount and shipping rows are switched on only for amounts above zero;
                // otherwise they keep the visibility set in the markup.
                if (objInv.Discount > 0)
                {
                    trDiscount.Visible = true;
                    lblDiscount.Text = string.Format("{0:c2}", objInv.Discount);
                }
                if (objInv.ShippingTotal > 0)
                {
                    trShipping.Visible = true;
                    lblShipping.Text = string.Format("{0:c2}", objInv.ShippingTotal);
                }
            }
            return retCustID;
        }

        private void BindMerchant()
        {
            MerchantInfo objMerch = mc.BillMgrListMerchant(this.PortalId);

            if (objMerch != null)
            {
                lblMerchantName.Text = objMerch.MerchantName;
                // The logo path is the portal's home directory plus the ValvilioInvoice/Images/
                // folder and the stored logo value.
                imgLogo.ImageUrl = this.PortalSettings.HomeDirectory + @"ValvilioInvoice/Images/" + Convert.ToString(objMerch.Logo);
                lblMerchAddress.Text = objMerch.Address1;
                lblMerchCityStateZip.Text = objMerch.City + " " + objMerch.State + ", " + objMerch.Zip;
                lblMerchPhone.Text = objMerch.WorkPhone;
                lblMerchEmail.Text = objMerch.Email;
                // The tax rate is kept in session state under "Tax", cast to decimal, so it
                // outlives this page request.
                Session["Tax"] = (decimal)objMerch.TaxRate;
            }
        }

        private void BindCustomer(int customerID, string integrationType)
        {
            BillMgrCustomerInfo objCust = null;

			objCust = rc.BillMgrGetCustomerByID(customerID, integrationType);
            if (objCust != null)
            {
                // The company row is shown only for a non-null, non-empty company name.
                if ((objCust.CompanyName != null) && (objCust.CompanyName != ""))
                {
                    trCompanyName.Visible = true;
                    lblCompanyName.Text = objCust.CompanyName;
                }

                this.lblCustName.Text = objCust.FirstName + " " + objCust.LastName;
                lblCustAddress1.Text = objCust.Address1;
                lblCustAddress2.Text = objCust.Address2;
                // City, state and zip are joined as "City State, Zip", with a space before the
                // state and a comma before the zip.
                lblCustCityStateZip.Text = objCust.City + " " + objCust.State + ", " + objCust.Zip;
                lblCustPriPhone.Text = objCust.HomePhone;
                lblCustEmail.Text = objCust.Email;
            }
        }

        private void BindInvoiceDetails(int invoiceID,string integrationType)
        {
            // Line items come back as a DataSet bound straight to the grid; the grid's own column
            // setup decides which fields appear.
            System.Data.DataSet ds = ic.BillMgrListInvoiceDetail(invoiceID,integrationType);
            grdOrderDetails.DataSource = ds;
            grdOrderDetails.DataBind();
        }

        /// <summary>
        /// Row binding hook that leaves the rows unchanged.
        /// </summary>
        protected void grdOrderDetails_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Registers a script that closes the browser window once the postback response loads;
            // nothing else happens on Back.
            Page.RegisterStartupScript("load", "<script type=\"text/javascript\">\nself.close();\n</script>");
        }
    }
}
