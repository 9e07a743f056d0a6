// Stand-in for DotNetNuke: the host application of the site (Global.asax). At start it installs the modules'
// manifests, maps the Web API routes of every IServiceRouteMapper and starts the scheduler; each request gets its portal
// settings.
using System;
using System.Linq;
using System.Web;
using System.Web.Http;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Tabs;

namespace DotNetNuke.HostSite
{
    public class HostApplication : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            ManifestInstaller.InstallAll(Server.MapPath("~/DesktopModules"));
            GlobalConfiguration.Configure(ServiceRouteMapper.MapAll);
            Scheduler.Start();
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // DNN's page addresses carry their values in the path, so a gateway may append "?name=value" to a return
            // address; such a second "?" is read as "&".
            var query = Request.Url.Query;
            if (query.LastIndexOf('?') > 0)
            {
                Context.RewritePath(Request.FilePath, Request.PathInfo, query.Substring(1).Replace('?', '&'));
            }
            var settings = new PortalSettings(0);
            var tabId = Request.QueryString["tabid"] ?? Request.Headers["TabId"];
            if (int.TryParse(tabId, out var id))
            {
                settings.ActiveTab = new TabController().GetTab(id, settings.PortalId) ?? settings.ActiveTab;
            }
            Context.Items["PortalSettings"] = settings;
        }
    }
}
