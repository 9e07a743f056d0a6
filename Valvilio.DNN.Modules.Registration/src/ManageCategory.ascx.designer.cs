namespace Valvilio.DNN.Modules.Registration {

    public partial class ManageCategory {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditCategory;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.GridView grdCategories;
        protected global::System.Web.UI.WebControls.View viewAddCategory;
        protected global::System.Web.UI.WebControls.Label lblEditorTitle;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblSortOrder;
        protected global::System.Web.UI.WebControls.TextBox txtSortOrder;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblParentCat;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentCategory;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblCategoryName;
        protected global::System.Web.UI.WebControls.TextBox txtCategory;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtStartDate;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEndDate;
        protected global::DotNetNuke.UI.UserControls.LabelControl lblDesc;
        protected global::DotNetNuke.UI.UserControls.TextEditor teDescription;
        protected global::System.Web.UI.WebControls.LinkButton btnSave;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    }
}
