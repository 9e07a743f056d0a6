namespace Valvilio.DNN.Modules.Registration {

    public partial class EmailTemplate {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditTemplate;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.GridView grdEmailTemplates;
        protected global::System.Web.UI.WebControls.View viewAddTemplate;
        protected global::System.Web.UI.WebControls.Label lblEditorTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlTemplateName;
        protected global::System.Web.UI.WebControls.TextBox txtTemplateSubject;
        protected global::DotNetNuke.UI.UserControls.TextEditor teTemplate;
        protected global::System.Web.UI.WebControls.HyperLink HLPrint;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    }
}
