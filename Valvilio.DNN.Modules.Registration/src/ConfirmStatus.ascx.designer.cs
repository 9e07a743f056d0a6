namespace Valvilio.DNN.Modules.Registration
{
    public partial class ConfirmStatus
    {
        protected global::System.Web.UI.WebControls.Label lblHead;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgMerchantLogo;
        protected global::System.Web.UI.WebControls.Label lblCustomerCompanyName;
        protected global::System.Web.UI.WebControls.Label lblCustomerFullName;
        protected global::System.Web.UI.WebControls.Label lblCustomerAddress;
        protected global::System.Web.UI.WebControls.Label lblCustomerRegionInfo;
        protected global::System.Web.UI.WebControls.Label lblOrderDetailLabel;
        protected global::System.Web.UI.WebControls.Label lblItem;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trQuantity;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDiscountDesc;
        protected global::System.Web.UI.WebControls.Label lblDiscountDesc;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPrice;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trDeposit;
        protected global::System.Web.UI.WebControls.Label lblDepositLabel;
        protected global::System.Web.UI.WebControls.Label lblDeposit;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trRecur1;
        protected global::System.Web.UI.WebControls.Label lblDueLabel;
        protected global::System.Web.UI.WebControls.Label lblRecurDate1;
        protected global::System.Web.UI.WebControls.Label lblPrice2;
        protected global::System.Web.UI.WebControls.Label lblRecurAmt1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trRecurInterval;
        protected global::System.Web.UI.WebControls.Label lblRecurInterval;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trRecur2;
        protected global::System.Web.UI.WebControls.Label lblRecurDate2;
        protected global::System.Web.UI.WebControls.Label lblRecurAmt2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trSurcharge;
        protected global::System.Web.UI.WebControls.Label lblSurcharge;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trInvoiceNo;
        protected global::System.Web.UI.WebControls.Label lblInvoiceNo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPaymentType;
        protected global::System.Web.UI.WebControls.Label lblPaymentType;
        protected global::System.Web.UI.WebControls.Label lblCustInfoTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCompanyName;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblParentFirstName;
        protected global::System.Web.UI.WebControls.Label lblParentLastName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trUserName;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.Label lblParentEmail;
        protected global::System.Web.UI.WebControls.Label lblParentAddress;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCity;
        protected global::System.Web.UI.WebControls.Label lblParentCity;
        protected global::System.Web.UI.WebControls.Label lblParentState;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::System.Web.UI.WebControls.Label lblParentZip;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trWorkPhone;
        protected global::System.Web.UI.WebControls.Label lblWorkPhone;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCellPhone;
        protected global::System.Web.UI.WebControls.Label lblCellPhone;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trHomePhone;
        protected global::System.Web.UI.WebControls.Label lblHomePhone;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblCustomFields;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCustomFieldsTitle;
        protected global::System.Web.UI.WebControls.Label lblCustomFieldsTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trNote;
        protected global::System.Web.UI.WebControls.Label lblEmailUserName;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
    }
}
