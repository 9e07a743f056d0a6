/*
 * Lets an administrator list, add and edit display templates for this module, with the text kept
 * in files under the portal's home directory and the names kept as database records. On first
 * load, Page_Load shows the list and copies any missing master templates into the portal folder.
 * The add and edit screens share one editor, and btnSubmit's text ("Submit" or "Update") records
 * which mode is active across postbacks. Both file copying and saving build file names from the
 * RegName setting with spaces removed. GetTemplateFileName maps a template name to its file, so a
 * saved record and its file match.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Web.Razor;
using System.IO;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class PageTemplate : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        #region private variables
        private EventLogController objEventLog = new EventLogController();
        private PageTemplateController objPageTemplateController = new PageTemplateController();
        /// <summary>
        /// Relative to PortalSettings.HomeDirectory. The next two paths are application-relative
        /// ("~/") master locations that are resolved with Server.MapPath.
        /// </summary>
        private string portalTemplatePath = "ValvilioRegPro/Templates/";
        private string masterTemplatePath = "~/DesktopModules/EvvaRio/Templates/";
        private string formBuilderTemplatePath = "~/DesktopModules/TelneLio/Views/ModulesTemplates/";
        #endregion
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // The admin menu is rendered on every request, including postbacks, because a control
            // added at run time is not kept in view state. lblMessage is cleared before the click
            // handlers run, so a message they set is shown for this response only.
            RazorEngine adminMenuView = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            var sw = new StringWriter();
            adminMenuView.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));

            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditTemplate);
                BindPageTemplates();
                // Runs only on the first load, so the portal copies exist before the user opens
                // the editor or saves.
                CopyTemplateToPortal();
            }

        }

        /// <summary>
        /// BindPageTemplates
        /// </summary>
        /// 
        public void BindPageTemplates()
        {
            grdPageTemplates.DataSource = objPageTemplateController.ListPageTemplatesByPortalID(TabModuleId, PortalId);
            grdPageTemplates.DataBind();
        }

        /// <summary>
        /// Copy the correct prod templates to the portal directory.
        /// </summary>
        /// 
        private void CopyTemplateToPortal()
        {
            // The folder is created first because File.Copy below needs the target directory to
            // exist.
            if (!Directory.Exists(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath)))
            {
                Directory.CreateDirectory(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath));
            }

            string regName = "";
            if (Settings["RegName"] != null)
            {
                regName = Settings["RegName"].ToString();
            }

            // Example: a RegName of "Spring Camp" becomes "SpringCamp", which gives
            // "SpringCampProductMultiColumn.ascx". With no RegName the file is just
            // "ProductMultiColumn.ascx".
            regName = regName.Replace(" ", "");

            // Each copy happens only when the portal file is missing, so later edits to that copy
            // are not overwritten. The two product files carry no TabModuleId, so every module in
            // the portal with the same RegName shares them.
            if (!File.Exists(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + regName + "ProductMultiColumn.ascx")))
            {
                string templatefile = Server.MapPath(masterTemplatePath + "ProductMultiColumn.ascx");
                string newTemplateFile = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + regName + "ProductMultiColumn.ascx");
                File.Copy(templatefile, newTemplateFile);

                //Set the copied file to read/write
                File.SetAttributes(newTemplateFile, FileAttributes.Normal);
            }

            if (!File.Exists(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + regName + "ProductSingleColumn.ascx")))
            {
                string templatefile = Server.MapPath(masterTemplatePath + "ProductSingleColumn.ascx");
                string newTemplateFile = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + regName + "ProductSingleColumn.ascx");
                File.Copy(templatefile, newTemplateFile);

                //Set the copied file to read/write
                File.SetAttributes(newTemplateFile, FileAttributes.Normal);
            }

            // The form template, unlike the product files, is prefixed with TabModuleId and so
            // belongs to one module instance.
            if (!File.Exists(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + TabModuleId + "_" + regName + "_ValvilioRegProTemplate.cshtml")))
            {
                string templatefile = Server.MapPath(formBuilderTemplatePath + "ValvilioRegProTemplate.cshtml");
                string newTemplateFile = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + TabModuleId + "_" + regName + "_ValvilioRegProTemplate.cshtml");
                File.Copy(templatefile, newTemplateFile);

                //Set the copied file to read/write
                File.SetAttributes(newTemplateFile, FileAttributes.Normal);

                //Copy and set managed file to read only.
                templatefile = templatefile + ".sys";
                // The ".sys" companion is copied only together with a new .cshtml. If the master
                // .sys is missing, File.Copy throws after the .cshtml has already been copied.
                newTemplateFile = newTemplateFile + ".sys";
                File.Copy(templatefile, newTemplateFile);
                File.SetAttributes(newTemplateFile, FileAttributes.ReadOnly | FileAttributes.Hidden);
            }
        }

        /// <summary>
        /// Save the Page Templates to the database.
        /// </summary>
        /// 
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // The button text is the mode flag: btnShowAddScreen sets "Submit" and lkEdit_Click
            // sets "Update".
            switch (btnSubmit.Text)
            {
                case "Submit":
                    PageTemplateInfo pt = objPageTemplateController.GetPageTemplate(ddlTemplateName.SelectedValue, TabModuleId, PortalId);
                    // A record that already exists for this name, module and portal is reported
                    // and not saved again, and its file is not written.
                    if (pt == null)
                    {
                        pt = new PageTemplateInfo();
                        pt.Name = ddlTemplateName.SelectedValue;
                        pt.TabModuleID = TabModuleId;
                        pt.PortalID = PortalId;
                        objPageTemplateController.AddPageTemplate(pt);
                        string templateFileName = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + GetTemplateFileName(ddlTemplateName.SelectedValue));
                        // The content is written only if the portal file already exists, which
                        // CopyTemplateToPortal ensures for the known names.
                        SaveTemplateToFile(teTemplate.Text);
                        SetMessageLabels();
                    }
                    else
                    {
                        //set the message 
                        lblMessage.Text = "Template Already Exits";
                    }
                    break;
                case "Update":
                    SaveTemplateToFile(teTemplate.Text);
                    SetMessageLabels();
                    break;
                default:
                    break;
            }

            // Whatever the branch, the list is rebound and shown again so it reflects any added
            // record.
            BindPageTemplates();
            mvMain.SetActiveView(viewEditTemplate);
            lblMessage.Visible = true;
        }

        private void SaveTemplateToFile(string content)
        {
            // In update mode the dropdown is hidden, but lkEdit_Click set its SelectedValue and
            // view state keeps it, so this path points at the file being edited.
            string templateFileName = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + GetTemplateFileName(ddlTemplateName.SelectedValue));
            if (File.Exists(templateFileName))
            {
                // StreamWriter(path) overwrites the whole file. If the file is missing, nothing is
                // written and no error is raised.
                StreamWriter file = new System.IO.StreamWriter(templateFileName);
                file.Write(content);
                file.Close();
            }
        }

        /// <summary>
        /// Edit selected page template
        /// </summary>
        protected void lkEdit_Click(object sender, EventArgs e)
        {
            // Finds the clicked row through the button's NamingContainer and reads the template
            // name from that row's label.
            string templateName = (((sender as LinkButton).NamingContainer as GridViewRow).FindControl("lblTemplateName") as Label).Text;

            PageTemplateInfo pt = objPageTemplateController.GetPageTemplate(templateName, TabModuleId, PortalId);

            ddlTemplateName.Visible = false;
            ddlTemplateName.ClearSelection();
            // Setting SelectedValue throws if the name is not among the dropdown items.
            // ClearSelection comes first so only one item ends up selected.
            ddlTemplateName.SelectedValue = templateName;
            lblSelectedTemplate.Visible = true;
            lblSelectedTemplate.Text = ddlTemplateName.SelectedItem.Text;

            string templateNameOnDisk = Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + GetTemplateFileName(templateName));

            //Read Text From Template File and Save to Text Box
            string templateAll = "";
            // If the file is missing, the editor opens empty.
            if (File.Exists(templateNameOnDisk))
            {
                StreamReader sr = File.OpenText(templateNameOnDisk);
                templateAll = sr.ReadToEnd().ToString();
                sr.Close();
            }
            teTemplate.Text = "";
            teTemplate.Text = templateAll;

            mvMain.SetActiveView(viewAddTemplate);
            btnSubmit.Text = "Update";
            lblEditorTitle.Text = "Edit Page Template";
            lblMessage.Visible = false;
        }

        protected void lkDelete_Click(object sender, EventArgs e)
        {
            
            // Only the database record is removed here.
            string templateName = (((sender as LinkButton).NamingContainer as GridViewRow).FindControl("lblTemplateName") as Label).Text;
            objPageTemplateController.DeletePageTemplate(templateName, TabModuleId, PortalId);
            lblMessage.Text = "Template deleted";

            BindPageTemplates();
        }

        protected void ddlTemplateName_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ddlTemplateName.SelectedValue)
            {
                // The product templates are loaded from the master folder, not from the portal
                // copy. RegForm is loaded from this module's portal copy. File.ReadAllText throws
                // if the file is missing, and any other value leaves the editor unchanged.
                case "ProductMultiColumn":
                    teTemplate.Text = File.ReadAllText(Server.MapPath(masterTemplatePath + ddlTemplateName.SelectedItem.Value + ".ascx"));
                    break;
                case "ProductSingleColumn":
                    teTemplate.Text = File.ReadAllText(Server.MapPath(masterTemplatePath + ddlTemplateName.SelectedItem.Value + ".ascx"));
                    break;
                case "RegForm":
                    teTemplate.Text = File.ReadAllText(Server.MapPath(PortalSettings.HomeDirectory + portalTemplatePath + GetTemplateFileName(ddlTemplateName.SelectedItem.Value)));
                    break;
                default:
                    break;
            }
            
        }

        public string GetTemplateFileName(string templateName)
        {
            string templateFileName = "";
            if (Settings["RegName"] != null)
            {
                templateFileName = Settings["RegName"].ToString();
            }

            templateFileName = templateFileName.Replace(" ", "");
            // Default result, so an unknown name falls back to the multi-column file name.
            string tempFile = templateFileName + "ProductMultiColumn.ascx";
         
            switch (templateName)
            {
                case "ProductMultiColumn":
                    tempFile = templateFileName + "ProductMultiColumn.ascx";
                    break;
                case "ProductSingleColumn":
                    tempFile = templateFileName + "ProductSingleColumn.ascx";
                    break;
                case "RegForm":
                    // Example: TabModuleId 57 with RegName "Spring Camp" gives
                    // "57_SpringCamp_ValvilioRegProTemplate.cshtml", matching the name
                    // CopyTemplateToPortal creates.
                    tempFile = TabModuleId + "_" + templateFileName + "_ValvilioRegProTemplate.cshtml";
                    break;
                default:
                    break;
            }
            return tempFile;
        }

        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddTemplate);
            // The editor is prefilled with the master multi-column text, and that value is
            // selected below so the dropdown and the editor agree.
            teTemplate.Text = File.ReadAllText(Server.MapPath( masterTemplatePath + "ProductMultiColumn.ascx"));
            ddlTemplateName.Visible = true;
            lblSelectedTemplate.Visible = false;
            ddlTemplateName.ClearSelection();
            ddlTemplateName.SelectedValue = "ProductMultiColumn";
            // Switches btnSubmit_Click into add mode.
            btnSubmit.Text = "Submit";
            lblEditorTitle.Text = "Add Page Template";
            lblMessage.Visible = false;
        }

        protected void btnManageSettings_Click(object sender, EventArgs e)
        {
            // EditUrl builds a link to the module control registered under the given key. The next
            // two handlers work the same way.
            Response.Redirect(EditUrl("RegProSettings"));
        }

        protected void btnManageEmailTemplates_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("EmailTemplate"));
        }

        protected void btnManageProducts_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("ManageProducts"));
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditTemplate);
            lblMessage.Visible = false;
            ClearTextBoxes();
        }
        #endregion

        #region Methods
        /// <summary>
        /// After a save, puts the editor back into add mode and returns to the list view with a
        /// success message.
        /// </summary>
        public void SetMessageLabels()
        {
            ClearTextBoxes();
            btnSubmit.Text = "Submit";
            lblMessage.Text = "Saved Successfully";
            lblMessage.Visible = true;
            lblEditorTitle.Text = "Add Page Template";
            mvMain.SetActiveView(viewEditTemplate);
        }

        public void ClearTextBoxes()
        {
            teTemplate.Text = " ";
        }

        /// <summary>
        /// Returns false for an empty key, a missing setting or text that does not parse.
        /// bool.TryParse ignores case, so "True" and "true" both give true.
        /// </summary>
        bool GetSettingsValue(string key)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out result);
            }
            return result;
        }
        #endregion
    }
}
