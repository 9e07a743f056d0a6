namespace Valvilio.DNN.Modules.BillingMgr
{
    public partial class PrintInvoice
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PrintArticle;
        protected global::System.Web.UI.WebControls.Image imgLogo;
        protected global::System.Web.UI.WebControls.Label lblMerchantName;
        protected global::System.Web.UI.WebControls.Label lblMerchAddress;
        protected global::System.Web.UI.WebControls.Label lblMerchCityStateZip;
        protected global::System.Web.UI.WebControls.Label lblMerchPhone;
        protected global::System.Web.UI.WebControls.Label lblMerchEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCompanyName;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblCustName;
        protected global::System.Web.UI.WebControls.Label lblCustAddress1;
        protected global::System.Web.UI.WebControls.Label lblCustAddress2;
        protected global::System.Web.UI.WebControls.Label lblCustCityStateZip;
        protected global::System.Web.UI.WebControls.Label lblCustPriPhone;
        protected global::System.Web.UI.WebControls.Label lblCustEmail;
        protected global::System.Web.UI.WebControls.Label l1;
        protected global::System.Web.UI.WebControls.Label l2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblInvoiceDate;
        protected global::System.Web.UI.WebControls.Label lblInvoiceID;
        protected global::System.Web.UI.WebControls.Label lblTerms;
        protected global::System.Web.UI.WebControls.GridView grdOrderDetails;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblSubTotal;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDiscount;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblDiscount;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trShipping;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label lblShipping;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow Tr1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label lblAmountPaid;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblBalanceDue;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnPrint;
    }
}
