// Stand-in for DotNetNuke (DotNetNuke.Common.Globals): the site's paths and the URLs of its pages (Default.aspx?tabid=..&ctl=..).
using System.Collections.Generic;
using System.Web;
using DotNetNuke.Entities.Portals;

namespace DotNetNuke.Common
{
    public class Globals
    {
        public const string glbImageFileTypes = "jpg,jpeg,jpe,gif,bmp,png,svg,ico";

        public static string ApplicationPath => (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/');

        public static string ApplicationMapPath => (HttpRuntime.AppDomainAppPath ?? "").TrimEnd('/', '\\');

        public static string AddHTTP(string strURL)
        {
            if (string.IsNullOrEmpty(strURL) || strURL.Contains("://") || strURL.StartsWith("mailto:")) return strURL;
            return (HttpContext.Current != null && HttpContext.Current.Request.IsSecureConnection ? "https://" : "http://") + strURL;
        }

        public static string NavigateURL()
        {
            return NavigateURL(CurrentTabId, string.Empty);
        }

        public static string NavigateURL(int tabID)
        {
            return NavigateURL(tabID, string.Empty);
        }

        public static string NavigateURL(string controlKey)
        {
            return NavigateURL(CurrentTabId, controlKey);
        }

        public static string NavigateURL(string controlKey, params string[] additionalParameters)
        {
            return NavigateURL(CurrentTabId, controlKey, additionalParameters);
        }

        /// <summary>The page of tabID, with the control key and "name=value" parameters (a lone "name" takes the next entry as its value).</summary>
        public static string NavigateURL(int tabID, string controlKey, params string[] additionalParameters)
        {
            var query = new List<string> { "tabid=" + tabID };
            if (!string.IsNullOrEmpty(controlKey)) query.Add("ctl=" + HttpUtility.UrlEncode(controlKey));
            additionalParameters = additionalParameters ?? new string[0];
            for (var i = 0; i < additionalParameters.Length; i++)
            {
                var parameter = additionalParameters[i];
                if (string.IsNullOrEmpty(parameter)) continue;
                if (parameter.IndexOf('=') < 0 && i + 1 < additionalParameters.Length) parameter += "=" + additionalParameters[++i];
                query.Add(parameter);
            }
            // The link always takes this plain query form, while DNN passes it through its
            // friendly URL provider, so real links can take a path form instead.
            return ApplicationPath + "/Default.aspx?" + string.Join("&", query);
        }

        private static int CurrentTabId => PortalSettings.Current?.ActiveTab?.TabID ?? -1;
    }
}
