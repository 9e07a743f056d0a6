// Stand-in for DotNetNuke (DotNetNuke.Framework.JavaScriptLibraries): asks for the host's script libraries on the current page.
using System.Web;
using System.Web.UI;
using DotNetNuke.UI.Utilities;
using DotNetNuke.Web.Client;
using DotNetNuke.Web.Client.ClientResourceManagement;

namespace DotNetNuke.Framework.JavaScriptLibraries
{
    /// <summary>The names of the host's common script libraries.</summary>
    public static class CommonJs
    {
        public const string jQuery = "jQuery";

        public const string DnnPlugins = "DnnPlugins";
    }

    public class JavaScript
    {
        /// <summary>Adds the host's script of that library (jQuery or the dnn jQuery plugins) to the page being served.</summary>
        public static void RequestRegistration(string jsname)
        {
            if (!(HttpContext.Current?.Handler is Page page)) return;
            if (jsname == CommonJs.jQuery) ClientResourceManager.RegisterScript(page, "Resources/Shared/Scripts/jquery/jquery.min.js", FileOrder.Js.DefaultPriority - 1);
            else if (jsname == CommonJs.DnnPlugins) jQuery.RequestDnnPluginsRegistration();
        }

        /// <summary>Adds the host's client script of that namespace (dnn: js/dnn.js) to the page.</summary>
        public static void RegisterClientReference(Page page, ClientAPI.ClientNamespaceReferences reference)
        {
            if (reference == ClientAPI.ClientNamespaceReferences.dnn) ClientResourceManager.RegisterScript(page, "js/dnn.js", FileOrder.Js.DefaultPriority);
        }
    }
}
