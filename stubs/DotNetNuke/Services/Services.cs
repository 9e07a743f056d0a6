// Stand-in for DotNetNuke (DotNetNuke.Services.*): localization, the event log and exception handling.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace DotNetNuke.Services.Localization
{
    public class Localization
    {
        /// <summary>The value of key in the .resx resource file (".Text" is added to a key without a dot); null when absent.</summary>
        public static string GetString(string key, string resourceFileRoot)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(resourceFileRoot)) return null;
            if (key.IndexOf('.') < 0) key += ".Text";
            var file = resourceFileRoot.EndsWith(".resx", StringComparison.OrdinalIgnoreCase) ? resourceFileRoot : resourceFileRoot + ".resx";
            var path = file.StartsWith("~") || file.StartsWith("/") ? HostingEnvironment.MapPath(file) : file;
            if (path == null || !File.Exists(path)) return null;
            var cacheKey = "resx:" + path;
            var values = HttpRuntime.Cache[cacheKey] as Dictionary<string, string>;
            if (values == null)
            {
                values = XDocument.Load(path).Root.Elements("data")
                    .GroupBy(d => (string)d.Attribute("name"))
                    .ToDictionary(g => g.Key, g => (string)g.Last().Element("value"));
                HttpRuntime.Cache.Insert(cacheKey, values, new System.Web.Caching.CacheDependency(path));
            }
            return values.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>Sets each column's header from "{HeaderText}.Header" in the resource file, where the key is present.</summary>
        public static void LocalizeGridView(ref GridView gridView, string resourceFile)
        {
            foreach (DataControlField column in gridView.Columns)
            {
                var text = GetString(column.HeaderText + ".Header", resourceFile);
                if (text != null) column.HeaderText = text;
            }
        }
    }
}

namespace DotNetNuke.Services.Log.EventLog
{
    public interface IEventLogController
    {
        void AddLog(string name, string value, EventLogController.EventLogType logType);
    }

    /// <summary>The site's event log: entries go to the trace listeners of the host.</summary>
    public class EventLogController : Framework.ServiceLocator<IEventLogController, EventLogController>, IEventLogController
    {
        public enum EventLogType
        {
            ADMIN_ALERT,
            HOST_ALERT
        }

        protected override Func<IEventLogController> GetFactory() => () => new EventLogController();

        public void AddLog(string name, string value, EventLogType logType)
        {
            Trace.TraceInformation("{0} {1}: {2}", logType, name, value);
        }

        /// <summary>As AddLog(name, value, logType), for the portal and user given.</summary>
        public void AddLog(string name, string value, Entities.Portals.PortalSettings portalSettings, int userID, EventLogType logType)
        {
            Trace.TraceInformation("{0} portal {1} user {2} {3}: {4}", logType, portalSettings?.PortalId, userID, name, value);
        }
    }
}

namespace DotNetNuke.Services.Exceptions
{
    public class Exceptions
    {
        public static void LogException(Exception exc)
        {
            Trace.TraceError(exc.ToString());
        }

        /// <summary>Logs the error and shows it in place of the module control.</summary>
        public static void ProcessModuleLoadException(Control ctrl, Exception exc)
        {
            LogException(exc);
            ctrl?.Controls.Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormError\">" + HttpUtility.HtmlEncode(exc.Message) + "</div>"));
        }
    }
}
