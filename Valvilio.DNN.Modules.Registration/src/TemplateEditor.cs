/*
 * Renders a Razor template editor module during initialization. Administrators first get an admin
 * menu rendered into a panel that otherwise stays hidden. Global JavaScript variables are then
 * registered for the module id, the FormBuilder service path and the module type. Finally the
 * editor view is rendered with a model built from the portal and tab module ids, and the HTML is
 * appended as a literal control.
 */
using DotNetNuke.Entities.Modules;
using DotNetNuke.Framework;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.DNN.Modules.FormBuilder.API;
using Valvilio.DNN.Modules.FormBuilder.Models;
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.Registration
{
    public class TemplateEditor : DotNetNuke.Web.Razor.RazorModuleBase
    {
        protected Panel pnlAdminMenu;
        protected Literal ltAdminMenu;

        #region Protected Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            jQuery.RequestDnnPluginsRegistration();

            if (RoleManager.IsAdministrator())
            {
                var razorObject = new DotNetNuke.Web.Razor.RazorEngine("~\\DesktopModules\\EvvaRio\\Views\\AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
                var writer2 = new System.IO.StringWriter();
                razorObject.Render(writer2);
                ltAdminMenu.Text = Server.HtmlDecode(writer2.ToString());
                pnlAdminMenu.Visible = true;
            }

            // The script sets page-wide globals, so the client-side FormBuilder code reads them
            // after document ready rather than from module-specific markup.
            string jsscript = @"
$(document).ready(function () {
	objServicesFramework = $.ServicesFramework(" + ModuleContext.ModuleId + @");
	objControllerPath = location.protocol + ""//"" + location.host + objServicesFramework.getServiceRoot(""TelneLio"") + ""FormBuilder/"";
	currModuleType = """ + TemplateTypes.TemplateEditor + @""";
});";

            Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "MyJavascriptGlobalVariables", jsscript, true);

            var tempeditrazor = new DotNetNuke.Web.Razor.RazorEngine(@"~/DesktopModules/TelneLio/Views/_TemplateEditorView.cshtml", this.ModuleContext, this.LocalResourceFile);
            var tempeditwriter = new System.IO.StringWriter();
            tempeditrazor.Render(tempeditwriter, new TemplateEditorModel(ModuleContext.PortalId, ModuleContext.TabModuleId));
            // The rendered HTML is decoded before insertion, so any encoded markup in the view
            // output becomes live markup.
            this.Controls.Add(new System.Web.UI.LiteralControl(Server.HtmlDecode(tempeditwriter.ToString())));
        }
        #endregion
    }
}
