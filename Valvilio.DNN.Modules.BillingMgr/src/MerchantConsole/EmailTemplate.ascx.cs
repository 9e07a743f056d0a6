/*
 * Manages one module's email templates in a MultiView with a list view and an add/edit view. A
 * single submit button does both adding and updating, and its text ("Submit" or "Update") is the
 * mode switch: the edit and add handlers set that text, and the submit handler reads it. The id of
 * the template being edited is kept in view state between postbacks. After every change the grid
 * is filled again from EmailTemplateController for the current ModuleId.
 */
using System;
using System.Web;
using System.Web.UI;
using System.IO;
using DotNetNuke.Common;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.Common.Utilities;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class EmailTemplate : PortalModuleBase
    {
        /// <summary>
        /// Holds the id of the template being edited across postbacks; it reads as 0 until
        /// lkEdit_Click stores a row's id.
        /// </summary>
        int TemplateID { get { return ViewState["TemplateID"] == null ? 0 : (int)ViewState["TemplateID"]; } set { ViewState["TemplateID"] = value; } }
        protected PlaceHolder phAdminMenu;
        protected MultiView mvMain;
        protected View viewEditTemplate;
        protected Label lblStatus;
        protected LinkButton btnShowAddScreen;
        protected GridView grdEmailTemplates;
        protected View viewAddTemplate;
        protected Label lblEditorTitle;
        protected DropDownList ddlTemplateName;
        protected TextBox txtTemplateSubject;
        protected DotNetNuke.UI.UserControls.TextEditor teTemplate;
        protected HyperLink HLPrint;
        protected LinkButton btnSubmit;
        protected LinkButton btnCancel;
        readonly EmailTemplateController objEmailTemplateController = new EmailTemplateController();
        /// <summary>
        /// The admin menu is rendered on every request, postbacks included, because controls added
        /// to a placeholder at run time are not kept by view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            var adminRazor = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            var stringWriter = new StringWriter();
            adminRazor.Render(stringWriter);
            // The Razor output is HTML-decoded and then added as a literal, so it is written into
            // the page as markup.
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stringWriter.ToString())));
            // The list view and the grid are set up only on the first request; after that the grid
            // comes back from view state.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditTemplate);
                BindEmailTemplates();
            }
        }

        public void BindEmailTemplates()
        {
            grdEmailTemplates.DataSource = objEmailTemplateController.ListEmailTemplatesByModuleID(ModuleId);
            grdEmailTemplates.DataBind();
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // "Submit" means add: a template is added only when none with the chosen name exists
            // for this module, so each module has at most one template per name.
            if (btnSubmit.Text == "Submit")
            {
                var existTemplate = objEmailTemplateController.GetEmailTemplateByName(ddlTemplateName.SelectedValue, ModuleId);
                if (existTemplate == null)
                {
                    EmailTemplateInfo template = new EmailTemplateInfo();
                    template.ModuleID = ModuleId;
                    template.Name = ddlTemplateName.SelectedValue;
                    template.Subject = txtTemplateSubject.Text;
                    template.Template = teTemplate.Text;
                    objEmailTemplateController.AddEmailTemplate(template);
                }
                else
                {
                    // When a duplicate name is found nothing is saved; the message is shown once
                    // lblStatus is made visible below.
                    lblStatus.Text = ddlTemplateName.SelectedValue + " Already Exits";
                }
            }
            // "Update" means edit: the stored record for TemplateID is loaded first, so its name
            // and other fields stay as stored and only the subject and body change. The text is
            // then set back to "Submit" so the next save adds again.
            if (btnSubmit.Text == "Update")
            {
                EmailTemplateInfo template = objEmailTemplateController.GetEmailTemplate(TemplateID, ModuleId);
                template.TemplateID = TemplateID;
                template.Subject = txtTemplateSubject.Text;
                template.Template = teTemplate.Text;
                objEmailTemplateController.UpdateEmailTemplate(template);
                btnSubmit.Text = "Submit";
            }
            // Both paths end here: the grid is refreshed, the editor is cleared and the list view
            // is shown again.
            BindEmailTemplates();
            ClearTextBoxes();
            mvMain.SetActiveView(viewEditTemplate);
            lblStatus.Visible = true;
        }
        protected void lkEdit_Click(object sender, EventArgs e)
        {
            LinkButton link = (LinkButton)sender;
            // The clicked link's NamingContainer is its GridViewRow, so the row's hidden
            // lblTemplateID label gives the id of that template.
            GridViewRow grdrow = (GridViewRow)(link).NamingContainer;
            TemplateID =Convert.ToInt32((grdrow.FindControl("lblTemplateID") as Label).Text);
            EmailTemplateInfo template = objEmailTemplateController.GetEmailTemplate(TemplateID,ModuleId);
            ddlTemplateName.ClearSelection();
            // The dropdown selection is cleared first because a DropDownList can have only one
            // selected item.
            ddlTemplateName.SelectedValue = template.Name;
            txtTemplateSubject.Text = template.Subject;
            teTemplate.Text = template.Template;
            lblEditorTitle.Text = "Edit Email Template";
            mvMain.SetActiveView(viewAddTemplate);
            btnSubmit.Text = "Update";
        }
        protected void lkDelete_Click(object sender, EventArgs e)
        {
            GridViewRow grdrow = (GridViewRow)((LinkButton)sender).NamingContainer;
            // Deletes by the id in the row's label and then refreshes the grid, without asking the
            // user to confirm.
            objEmailTemplateController.DeleteEmailTemplate(Convert.ToInt32((grdrow.FindControl("lblTemplateID") as Label).Text));
            BindEmailTemplates();
        }
        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            // Resets the mode to add, because an edit that was cancelled may have left the button
            // reading "Update".
            ClearTextBoxes();
            btnSubmit.Text = "Submit";
            lblEditorTitle.Text = "Add Email Template";
            mvMain.SetActiveView(viewAddTemplate);
            lblStatus.Visible = false;

        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Redirects to the Step1 control of the current page.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "ctlname=Step1"));
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditTemplate);
            lblStatus.Visible = false;
        }

        public void ClearTextBoxes()
        {
            txtTemplateSubject.Text = "";
            // The editor is reset to a single space, not to an empty string.
            teTemplate.Text = " ";
        }
    }
}
