/*
 * An admin screen that manages invoice HTML templates, each keyed by template name, portal and
 * language. A MultiView switches between a grid of the portal's templates (viewEditTemplate) and
 * an editor (viewAddTemplate). btnShowAddScreen opens the editor for a new template, seeded from a
 * master HTML file on disk. lkEdit opens it on an existing row, and btnSubmit's caption, "Submit"
 * or "Update", decides whether saving adds or updates. Every request also renders an admin menu
 * from a Razor view into phAdminMenu.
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
using DotNetNuke.Services.Localization;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class InvoiceTemplate : PortalModuleBase
    {
        protected Panel pnlMainForm;
        protected PlaceHolder phAdminMenu;
        protected MultiView mvMain;
        protected View viewEditTemplate;
        protected Label lblMessage;
        protected LinkButton btnShowAddScreen;
        protected GridView grdInvoiceTemplates;
        protected View viewAddTemplate;
        protected Label lblEditorTitle;
        protected DropDownList ddlTemplateName;
        protected Label lblLanguage;
        protected DropDownList ddlLanguage;
        protected DotNetNuke.UI.UserControls.TextEditor teTemplate;
        protected HyperLink lnkInvoiceTokenHelp;
        protected LinkButton btnSubmit;
        protected LinkButton btnCancel;
        readonly BillingInvoiceController objInvoiceTemplateController = new BillingInvoiceController();
       /// <summary>
       /// This application-relative folder holds the master files InvoiceStoreTemplate.htm and
       /// InvoiceMyAccountTemplate.htm. File.ReadAllText throws if either file is missing.
       /// </summary>
       private string masterTemplatePath = "~/DesktopModules/BelvoRa/Templates/Invoice/";
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // The menu is rebuilt on every request, postbacks included, because controls added at
            // runtime are not restored from view state.
            var adminRazor = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            var stringWriter = new StringWriter();
            adminRazor.Render(stringWriter);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stringWriter.ToString())));
            // Binding only on the first load lets view state keep the grid rows and dropdown
            // selections across postbacks. Rebinding on postback would reset the chosen language.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditTemplate);
                BindInvoiceTemplates();
                BindLanguages();
            }
        }
        
        public void BindInvoiceTemplates()
        {
            // Every add, update and delete calls this again, so the grid always shows the current
            // list for this portal.
            grdInvoiceTemplates.DataSource = objInvoiceTemplateController.ListInvoiceTemplatesByPortalID(PortalId);
            grdInvoiceTemplates.DataBind();
        }

        private void BindLanguages()
        {
            var locales = new LocaleController();
            // The dropdown values are the keys of the dictionary GetLocales returns.
            ddlLanguage.DataSource = locales.GetLocales(DotNetNuke.Common.Utilities.Null.NullInteger).Keys;
            ddlLanguage.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The button caption is the mode flag. It is "Submit" after btnShowAddScreen or any
            // save, and "Update" after lkEdit. Any other caption saves nothing but still rebinds
            // the grid.
            switch (btnSubmit.Text)
            {
                case "Submit":
                    // A template is added only when no template has the same name, portal and
                    // language. On a duplicate, the editor view stays active, so the check below
                    // keeps the typed text.
                    var existTemplate = objInvoiceTemplateController.GetInvoiceTemplate(ddlTemplateName.SelectedValue, PortalId, ddlLanguage.SelectedValue);
                    if (existTemplate == null)
                    {
                        var template = new InvoiceTemplateInfo();
                        template.Template = teTemplate.Text;
                        template.Name = ddlTemplateName.SelectedValue;
                        template.PortalID = PortalId;
                        template.LanguageLocale = ddlLanguage.SelectedValue;
                        objInvoiceTemplateController.AddInvoiceTemplate(template);
                        SetMessageLabels();

                    }
                    else
                    {
                        lblMessage.Text = "Template Already Exits";
                        lblMessage.Visible = true;
                    }
                    break;
                case "Update":
                    // The dropdowns are disabled while editing, so they still hold the name and
                    // language that lkEdit selected, and the update targets that same row.
                    var newTemplate = new InvoiceTemplateInfo();
                    newTemplate.Template = teTemplate.Text;
                    newTemplate.Name = ddlTemplateName.SelectedValue;
                    newTemplate.PortalID = PortalId;
                    newTemplate.LanguageLocale = ddlLanguage.SelectedValue;
                    objInvoiceTemplateController.UpdateInvoiceTemplate(newTemplate);
                    SetMessageLabels();
                    break;
                default:
                    break;
            }

            BindInvoiceTemplates();
            // After a successful save, SetMessageLabels has already switched back to the grid and
            // cleared the editor. The editor text survives only a rejected duplicate.
            if (mvMain.GetActiveView() != viewAddTemplate)
                ClearTextBoxes();
        }
        /// <summary>
        /// Puts the screen back in add mode, shows the grid and displays the success message.
        /// </summary>
        public void SetMessageLabels()
        {
            ClearTextBoxes();
            btnSubmit.Text = "Submit";
            lblMessage.Text = "Saved Successfully";
            lblEditorTitle.Text = "Add Invoice Template";
            mvMain.SetActiveView(viewEditTemplate);
            lblMessage.Visible = true;
        }
        protected void lkEdit_Click(object sender, EventArgs e)
        {
            ImageButton link = (ImageButton)sender;
            // A control inside a GridView template has its GridViewRow as its naming container.
            // The row's lblLanguage and lblTemplateName labels give the template key.
            GridViewRow grdrow = (GridViewRow)link.NamingContainer;
            string language = (grdrow.FindControl("lblLanguage") as Label).Text;
            string templateName = (grdrow.FindControl("lblTemplateName") as Label).Text;
            InvoiceTemplateInfo template = objInvoiceTemplateController.GetInvoiceTemplate(templateName, PortalId, language);
            teTemplate.Text = template.Template;
            ddlLanguage.SelectedValue = template.LanguageLocale;
            // A DropDownList may have only one selected item, so the old selection is cleared
            // before the new item's Selected flag is set.
            ddlTemplateName.ClearSelection();
            if (templateName != null)
                ddlTemplateName.Items.FindByValue(templateName).Selected = true;
            // Locking both dropdowns keeps the key unchanged, so "Update" writes back to the
            // loaded template.
            ddlLanguage.Enabled = false;
            ddlTemplateName.Enabled = false;
            mvMain.SetActiveView(viewAddTemplate);
            btnSubmit.Text = "Update";
            lblEditorTitle.Text = "Edit Invoice Template";
            lblMessage.Visible = false;
        }
        protected void lkDelete_Click(object sender, EventArgs e)
        {
            ImageButton link = (ImageButton)sender;
            GridViewRow grdrow = (GridViewRow)link.NamingContainer;
            string language = (grdrow.FindControl("lblLanguage") as Label).Text;
            string templateName = (grdrow.FindControl("lblTemplateName") as Label).Text;
            // The template is deleted straight away using the row's name, portal and language,
            // with no confirmation step.
            objInvoiceTemplateController.DeleteInvoiceTemplate(templateName, PortalId, language);
            BindInvoiceTemplates();
            lblMessage.Visible = false;
        }
        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddTemplate);
            // The add screen always starts from the store master file with "Invoice Template"
            // selected. Setting SelectedValue in code does not raise SelectedIndexChanged.
            teTemplate.Text = File.ReadAllText(Server.MapPath(masterTemplatePath + "InvoiceStoreTemplate.htm"));
            ddlLanguage.Enabled = true;
           ddlTemplateName.Enabled = true;
            ddlTemplateName.SelectedValue = "Invoice Template";
            btnSubmit.Text = "Submit";
            lblEditorTitle.Text = "Add Invoice Template";
            lblMessage.Visible = false;
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditTemplate);
            ClearTextBoxes();
            lblMessage.Visible = false;
        }

        protected void ddlTemplateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any value other than the two names leaves the editor text unchanged.
            switch (ddlTemplateName.SelectedValue)
            {
                case "Invoice Template":

                    teTemplate.Text =File.ReadAllText(Server.MapPath(masterTemplatePath + "InvoiceStoreTemplate.htm"));
                    break;
                case "My Account Template":
                    teTemplate.Text = File.ReadAllText(Server.MapPath(masterTemplatePath + "InvoiceMyAccountTemplate.htm"));
                    break;
            }
        }
        public void ClearTextBoxes()
        {
            // Writes a single space, not an empty string, into the editor.
            teTemplate.Text = " ";
        }

        /// <summary>
        /// Uses the same parsing rules as Invoice.GetSettingsValue and returns false unless the
        /// setting parses as a boolean true.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool result = false;
            if (!String.IsNullOrEmpty(key))
            {
                if (Settings[key] != null)
                {
                    Boolean.TryParse(Settings[key].ToString(), out result);
                }
            }
            return result;
        }
    }
}
