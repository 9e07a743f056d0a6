// Stand-in for DotNetNuke: the page of the site (Default.aspx). It shows the tab's modules, or, for ctl and mid in
// the query, that module's control of that key, as DNN does; edit and admin controls need an administrator.
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Data;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Exceptions;

namespace DotNetNuke.HostSite
{
    public class DefaultPage : Page
    {
        protected PlaceHolder Menu;
        protected PlaceHolder ContentPane;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            var settings = PortalSettings.Current;
            var user = UserController.Instance.GetCurrentUserInfo();
            Title = settings.ActiveTab?.Title ?? settings.PortalName;
            RenderMenu(settings, user);

            var controlKey = Request.QueryString["ctl"];
            // ctl=Login is the host's sign-in, as in DNN; returnUrl comes back after it.
            if (string.Equals(controlKey, "Login", StringComparison.OrdinalIgnoreCase))
            {
                Response.Redirect(FormsAuthentication.LoginUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["returnUrl"] ?? Request.RawUrl));
            }
            if (!string.IsNullOrEmpty(controlKey) && int.TryParse(Request.QueryString["mid"], out var moduleId))
            {
                var module = ModuleController.Instance.GetModule(moduleId, settings.ActiveTab.TabID);
                if (module != null) AddModule(module, controlKey, user, settings);
                return;
            }
            // Every module of the tab goes into the one ContentPane in module order, whereas DNN
            // puts each module into the skin pane that its PaneName names.
            foreach (var module in HostData.Query<ModuleInfo>(ModuleController.ModuleQuery + "WHERE tm.TabID = @0 ORDER BY tm.ModuleOrder, tm.TabModuleID", settings.ActiveTab.TabID))
            {
                AddModule(module, "", user, settings);
            }
        }

        private void RenderMenu(PortalSettings settings, UserInfo user)
        {
            var html = "<nav class=\"menu\">";
            foreach (var tab in HostData.Query<Entities.Tabs.TabInfo>("SELECT * FROM Tabs WHERE PortalID = @0 ORDER BY TabOrder, TabID", settings.PortalId))
            {
                html += "<a href=\"" + HttpUtility.HtmlAttributeEncode(Common.Globals.NavigateURL(tab.TabID)) + "\">" + HttpUtility.HtmlEncode(tab.TabName) + "</a> ";
            }
            html += user.UserID < 0
                ? "<a class=\"login\" href=\"" + ResolveUrl(FormsAuthentication.LoginUrl) + "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl) + "\">Login</a>"
                : "<span class=\"user\">" + HttpUtility.HtmlEncode(user.DisplayName) + "</span> <a class=\"logout\" href=\"" + ResolveUrl(FormsAuthentication.LoginUrl) + "?logout=1\">Logout</a>";
            Menu.Controls.Add(new LiteralControl(html + "</nav>"));
        }

        private void AddModule(ModuleInfo module, string controlKey, UserInfo user, PortalSettings settings)
        {
            // A plain panel with the module title as its heading stands in for DNN's skinned
            // container, and its ID is kept static as dnn_ctr{ModuleID}_ModuleContent.
            var container = new Panel { ID = "dnn_ctr" + module.ModuleID + "_ModuleContent", CssClass = "DnnModule" };
            container.ClientIDMode = ClientIDMode.Static;
            container.Controls.Add(new LiteralControl("<h2 class=\"Title\">" + HttpUtility.HtmlEncode(module.ModuleTitle) + "</h2>"));
            ContentPane.Controls.Add(container);

            var control = HostData.Single<ModuleControlInfo>("SELECT * FROM ModuleControls WHERE ModuleDefID = @0 AND ControlKey = @1", module.ModuleDefID, controlKey);
            if (control == null) return;
            // Here, any control type other than View needs a superuser or administrator, whereas
            // DNN checks the module's own permissions against the control's type.
            if (control.ControlType != "View" && !(user.IsSuperUser || user.IsInRole(settings.AdministratorRoleName)))
            {
                if (user.UserID < 0) FormsAuthentication.RedirectToLoginPage();
                container.Controls.Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormError\">Access denied.</div>"));
                return;
            }
            try
            {
                var child = LoadControl("~/" + control.ControlSrc.TrimStart('~', '/'));
                child.ID = "ctr" + module.ModuleID + "_" + System.IO.Path.GetFileNameWithoutExtension(control.ControlSrc);
                if (child is PortalModuleBase portalModule) portalModule.ModuleConfiguration = module;
                container.Controls.Add(child);
                // The control's actions (IActionable), as links of the module's action menu, for those who may edit.
                if (child is IActionable actionable && (user.IsSuperUser || user.IsInRole(settings.AdministratorRoleName)))
                {
                    // Only visible actions that have a Url become links, and each action's access
                    // level is not checked, unlike DNN's action menu, which also offers actions
                    // that raise a server-side event.
                    foreach (var action in actionable.ModuleActions.FindAll(a => a.Visible && !string.IsNullOrEmpty(a.Url)))
                        container.Controls.AddAt(1, new LiteralControl("<a class=\"dnnModuleAction\" href=\"" + HttpUtility.HtmlAttributeEncode(action.Url) + "\">" + HttpUtility.HtmlEncode(action.Title) + "</a>"));
                }
                if (child is ModuleSettingsBase settingsControl) AddSettingsUpdate(container, settingsControl, module);
            }
            catch (Exception ex)
            {
                Exceptions.ProcessModuleLoadException(container, ex);
            }
        }

        /// <summary>A settings control (ModuleSettingsBase) is shown as on DNN's module settings page: its settings are
        /// loaded when it loads, and Update saves them and goes back to the module's page.</summary>
        private void AddSettingsUpdate(Panel container, ModuleSettingsBase settingsControl, ModuleInfo module)
        {
            settingsControl.Load += (s, e) => settingsControl.LoadSettings();
            var update = new LinkButton { ID = "cmdUpdate", Text = "Update", CssClass = "dnnPrimaryAction" };
            update.Click += (s, e) =>
            {
                settingsControl.UpdateSettings();
                Response.Redirect(Common.Globals.NavigateURL(module.TabID));
            };
            container.Controls.Add(update);
        }
    }

    internal class ModuleControlInfo
    {
        public int ModuleControlID { get; set; }

        public int ModuleDefID { get; set; }

        public string ControlKey { get; set; }

        public string ControlSrc { get; set; }

        public string ControlTitle { get; set; }

        public string ControlType { get; set; }
    }
}
