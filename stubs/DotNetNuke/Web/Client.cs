// Stand-in for DotNetNuke (DotNetNuke.Web.Client): registers a module's style sheets and scripts on the page, in priority order.
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace DotNetNuke.Web.Client
{
    public class FileOrder
    {
        public enum Css
        {
            DefaultPriority = 100
        }

        public enum Js
        {
            DefaultPriority = 100
        }
    }
}

namespace DotNetNuke.Web.Client.ClientResourceManagement
{
    public class ClientResourceManager
    {
        /// <summary>
        /// The priority is only recorded against duplicates; links are added in call order, unlike
        /// DNN, which sorts style sheets by priority.
        /// </summary>
        public static void RegisterStyleSheet(Page page, string filePath, int priority)
        {
            if (page?.Header == null || page.Items["css:" + filePath] != null) return;
            page.Items["css:" + filePath] = priority;
            var link = new HtmlLink { Href = page.ResolveUrl(Relative(filePath)) };
            link.Attributes["rel"] = "stylesheet";
            link.Attributes["type"] = "text/css";
            page.Header.Controls.Add(link);
        }

        public static void RegisterStyleSheet(Page page, string filePath, FileOrder.Css priority)
        {
            RegisterStyleSheet(page, filePath, (int)priority);
        }

        public static void RegisterStyleSheet(Page page, string filePath)
        {
            RegisterStyleSheet(page, filePath, FileOrder.Css.DefaultPriority);
        }

        public static void RegisterScript(Page page, string filePath)
        {
            RegisterScript(page, filePath, FileOrder.Js.DefaultPriority);
        }

        /// <summary>
        /// The priority is ignored, so scripts come in registration order, unlike DNN, which orders
        /// them by priority.
        /// </summary>
        public static void RegisterScript(Page page, string filePath, int priority)
        {
            page?.ClientScript.RegisterClientScriptInclude(typeof(ClientResourceManager), filePath, page.ResolveUrl(Relative(filePath)));
        }

        public static void RegisterScript(Page page, string filePath, FileOrder.Js priority)
        {
            RegisterScript(page, filePath, (int)priority);
        }

        private static string Relative(string filePath)
        {
            return filePath.StartsWith("~") || filePath.StartsWith("/") || filePath.Contains("://") ? filePath : "~/" + filePath;
        }
    }
}
