namespace Valvilio.DNN.Modules.Registration
{

    public partial class Current
    {
        protected global::System.Web.UI.WebControls.Label lblPopupTitle;
        protected global::System.Web.UI.WebControls.Label lblPopopTitleSubFrom;
        protected global::System.Web.UI.WebControls.DropDownList ddlProduct;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProduct;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trAuthCIMPayMethod;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPayMethods;
        protected global::System.Web.UI.WebControls.HiddenField hdnAuthPayMethod;
        protected global::System.Web.UI.WebControls.Button btnChangeMembership;
        protected global::System.Web.UI.WebControls.LinkButton btnReloadPayMethods;
        protected global::System.Web.UI.WebControls.LinkButton lbSignIn;
        protected global::System.Web.UI.WebControls.Panel pnlMainForm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OrderTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SubscriptionsTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AddressBookTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl WalletTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AuthCIMTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InvoiceTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DepositTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl InventoryTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TransactionTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Order;
        protected global::System.Web.UI.WebControls.Label lblPaySectionTitle;
        protected global::System.Web.UI.WebControls.Label lblMessagePayGrd;
        protected global::System.Web.UI.WebControls.GridView grdPayments;
        protected global::System.Web.UI.WebControls.Panel pnlSubDetail;
        protected global::System.Web.UI.WebControls.Label lblSubscriptionDetail;
        protected global::System.Web.UI.WebControls.GridView grdSubDetail;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Subscription;
        protected global::System.Web.UI.WebControls.Label lblSubscriptionTitle;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.GridView grdSubscriptions;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
        protected global::System.Web.UI.WebControls.Label lblPaymentHistory;
        protected global::System.Web.UI.WebControls.GridView grdPayHist;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Invoice;
        protected global::System.Web.UI.WebControls.PlaceHolder phInvoice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Deposit;
        protected global::System.Web.UI.WebControls.PlaceHolder phDeposit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Inventory;
        protected global::System.Web.UI.WebControls.PlaceHolder phInventory;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Transaction;
        protected global::System.Web.UI.WebControls.PlaceHolder phTrans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AddressBook;
        protected global::System.Web.UI.WebControls.PlaceHolder phAddressBook;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Wallet;
        protected global::System.Web.UI.WebControls.PlaceHolder phWallet;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AuthCIM;
        protected global::System.Web.UI.WebControls.PlaceHolder phAuthCIM;
        protected global::System.Web.UI.WebControls.HiddenField hdRegTabID;
        protected global::System.Web.UI.WebControls.HiddenField hdSubscriptionID;
        protected global::System.Web.UI.WebControls.HiddenField hdCustomerID;
        protected global::System.Web.UI.WebControls.HiddenField hdAuthCustomerID;
    }
}
