using System;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Exceptions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Web.Razor;
using System.IO;

namespace Valvilio.DNN.Modules.Registration {    
    public partial class EmailTemplate : PortalModuleBase {
        #region Properties
        private int TemplateID {
            get { return ViewState["TemplateID"] == null ? 0 : (int)ViewState["TemplateID"]; }
            set { ViewState["TemplateID"] = value; }
        }

        
        #endregion

        #region Event Handlers
        /// <summary>
        /// Page_Load run when the control is loaded
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            RazorEngine engine = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);

            var output = new StringWriter();
            engine.Render(output);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(output.ToString())));

            if (!Page.IsPostBack) {
                mvMain.SetActiveView(viewEditTemplate);
                BindEmailTemplates();
            }
        }



        #endregion
        #region Bind & SQL
        private EmailTemplateController objEmailTemplateController = new EmailTemplateController();

        public void BindEmailTemplates(){
            grdEmailTemplates.DataSource = objEmailTemplateController.ListEmailTemplatesByModuleID(this.ModuleId);
            grdEmailTemplates.DataBind();
        }

        #region Buttons

        /// <summary>
        /// Used when user clicks on Submit Button when Adding a Template
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e) {
            if (btnSubmit.Text == "Submit"){
                EmailTemplateInfo existingTemplate = objEmailTemplateController.GetEmailTemplateByName(ddlTemplateName.SelectedValue, this.ModuleId);
                if (existingTemplate == null){
                    //add a new template
                    EmailTemplateInfo newEmailTemplate = new EmailTemplateInfo();
                    newEmailTemplate.ModuleID = this.ModuleId;
                    newEmailTemplate.Name = ddlTemplateName.SelectedValue;
                    newEmailTemplate.Subject = txtTemplateSubject.Text;
                    newEmailTemplate.Template = teTemplate.Text;
                    objEmailTemplateController.AddEmailTemplate(newEmailTemplate);
                }else{
                    lblStatus.Text = ddlTemplateName.SelectedValue + " Already Exits";
                }
            }
            
            if(btnSubmit.Text == "Update") {
                // update an existing template
                EmailTemplateInfo updateEmailTemplate = objEmailTemplateController.GetEmailTemplate(TemplateID, this.ModuleId);
                updateEmailTemplate.TemplateID = TemplateID;
                updateEmailTemplate.Subject = txtTemplateSubject.Text;
                updateEmailTemplate.Template = teTemplate.Text;
                objEmailTemplateController.UpdateEmailTemplate(updateEmailTemplate);
                btnSubmit.Text = "Submit";
            }

            BindEmailTemplates();
            ClearTextBoxes();
            mvMain.SetActiveView(viewEditTemplate);
            lblStatus.Visible = true;
        }
        /// <summary>
        /// Used when user clicks on Edit in the GridView on the Template View
        /// </summary>
        protected void lkEdit_Click(object sender, EventArgs e){
            LinkButton lb = (LinkButton)sender;
            GridViewRow gvr = (GridViewRow)lb.NamingContainer;
            Label lbEmailTemplate = (Label)gvr.FindControl("lblTemplateID");
            int templateid = Convert.ToInt32(lbEmailTemplate.Text);
            TemplateID = templateid;
            EmailTemplateInfo template = objEmailTemplateController.GetEmailTemplate(templateid, this.ModuleId);
            ddlTemplateName.ClearSelection();
            ddlTemplateName.SelectedValue = template.Name;
            txtTemplateSubject.Text = template.Subject;
            teTemplate.Text = template.Template;
            lblEditorTitle.Text = "Edit Email Template";
            mvMain.SetActiveView(viewAddTemplate);
            btnSubmit.Text = "Update";
        }
        /// <summary>
        /// Used when user clicks on Delete in the GridView on the Template View
        /// </summary>
        protected void lkDelete_Click(object sender, EventArgs e){
            GridViewRow gvr = (GridViewRow)((LinkButton)sender).NamingContainer;
            objEmailTemplateController.DeleteEmailTemplate(Convert.ToInt32(((Label)gvr.FindControl("lblTemplateID")).Text));
            BindEmailTemplates();
        }
        /// <summary>
        /// Used when user clicks on ShowAddScreen Button when on the Template Grid View
        /// </summary>
        protected void btnShowAddScreen_Click(object sender, EventArgs e) {
            ClearTextBoxes();
            btnSubmit.Text = "Submit";
            lblEditorTitle.Text = "Add Email Template";
            mvMain.SetActiveView(viewAddTemplate);
            lblStatus.Visible = false;
        }
        /// <summary>
        /// Used when user clicks on Back Button
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e) {
            Response.Redirect(Globals.NavigateURL(String.Empty, new string[] {"ctlname=Step1"}));
        }
        /// <summary>
        /// Used when user clicks on Cancel button on the Template Add View
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewEditTemplate);
            lblStatus.Visible = false;
        }
        #endregion

        /// <summary>
        /// Used when user clicks on Manage Settings button
        /// </summary>
        protected void btnManageSettings_Click(object sender, EventArgs e) {
            Response.Redirect(EditUrl("RegProSettings"));
        }

        /// <summary>
        /// Used when user clicks on ManageProducts Button
        /// </summary>
        protected void btnManageProducts_Click(object sender, EventArgs e) {
            Response.Redirect(EditUrl("ManageProducts"));
        }
        #endregion

        #region Miscellaneous Support Routines
        /// <summary>
        /// Resets all of the Text Boxes on the Add Template View
        /// </summary>
        public void ClearTextBoxes() {
            txtTemplateSubject.Text = "";
            teTemplate.Text = " ";
        }
        #endregion
   
    }
}
