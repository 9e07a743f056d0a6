namespace Valvilio.DNN.Modules.Registration
{
    public partial class PageTemplate
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditTemplate;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.GridView grdPageTemplates;
        protected global::System.Web.UI.WebControls.View viewAddTemplate;
        protected global::System.Web.UI.WebControls.Label lblEditorTitle;
        protected global::System.Web.UI.WebControls.Label lblSelectedTemplate;
        protected global::System.Web.UI.WebControls.DropDownList ddlTemplateName;
        protected global::System.Web.UI.WebControls.TextBox teTemplate;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    }
}
