namespace Valvilio.DNN.Modules.Registration {

    public partial class MyInventory {

        protected global::System.Web.UI.WebControls.MultiView mvMain;

        protected global::System.Web.UI.WebControls.View viewManageInventory;

        protected global::System.Web.UI.WebControls.Label Label20;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDateFilter;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.WebControls.LinkButton btnFilter;

        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.DataGrid DataGrid1;

        protected global::System.Web.UI.WebControls.View viewWithdrawalStep1;

        protected global::System.Web.UI.WebControls.Label Label6;

        protected global::System.Web.UI.HtmlControls.HtmlTable tblStep1Msg;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.Label Label19;

        protected global::System.Web.UI.WebControls.Label lblTranHeaderID;

        protected global::System.Web.UI.WebControls.Label Label21;

        protected global::System.Web.UI.WebControls.Label lblTranDate;

        protected global::System.Web.UI.WebControls.GridView grdWithdrawal;

        protected global::System.Web.UI.WebControls.LinkButton btnWithdrawalStep1Back;

        protected global::System.Web.UI.WebControls.LinkButton btnWithdrawalStep1Next;

        protected global::System.Web.UI.WebControls.View viewConfirmWithdrawal;

        protected global::System.Web.UI.WebControls.Label lblConfirmTitle;

        protected global::System.Web.UI.HtmlControls.HtmlTable tblConfirmMsg;

        protected global::System.Web.UI.WebControls.Label lblConfirmMsg;

        protected global::System.Web.UI.HtmlControls.HtmlTable tblCustomerInfo;

        protected global::System.Web.UI.WebControls.Label lblCustomerID;

        protected global::System.Web.UI.WebControls.Label lblFirstName;

        protected global::System.Web.UI.WebControls.Label lblLastName;

        protected global::System.Web.UI.WebControls.Label lblAddress;

        protected global::System.Web.UI.WebControls.Label lblCity;

        protected global::System.Web.UI.WebControls.Label lblState;

        protected global::System.Web.UI.WebControls.Label lblZip;

        protected global::System.Web.UI.WebControls.Label lblCountry;

        protected global::System.Web.UI.WebControls.Label lblWorkPhone;

        protected global::System.Web.UI.WebControls.Label lblCellPhone;

        protected global::System.Web.UI.WebControls.Label lblEmail;

        protected global::System.Web.UI.WebControls.Label lblDNNLogin;

        protected global::System.Web.UI.WebControls.Label lblCompanyName;

        protected global::System.Web.UI.WebControls.Label lblOwnerType;

        protected global::System.Web.UI.WebControls.GridView grdWithdrawalConfirm;

        protected global::System.Web.UI.HtmlControls.HtmlTable tblNotes;

        protected global::System.Web.UI.WebControls.Label Label7;

        protected global::System.Web.UI.WebControls.TextBox txtNotes;

        protected global::System.Web.UI.WebControls.Panel pnlConfirmBtns;

        protected global::System.Web.UI.WebControls.LinkButton btnWithdrawalConfirmBack;

        protected global::System.Web.UI.WebControls.LinkButton btnWithdrawalSubmit;

        protected global::System.Web.UI.WebControls.Panel pnlConfirmStatusBtns;

        protected global::System.Web.UI.WebControls.LinkButton btnConfirmStatusRedirect;
    }
}
