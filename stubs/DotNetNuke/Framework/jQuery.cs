// Stand-in for DotNetNuke (DotNetNuke.Framework.jQuery): asks for the host's jQuery plugins on the current page.
using System.Web;
using System.Web.UI;
using DotNetNuke.Web.Client;
using DotNetNuke.Web.Client.ClientResourceManagement;

namespace DotNetNuke.Framework
{
    public class jQuery
    {
        /// <summary>Adds the host's dnn jQuery plugins script (Resources/Shared/Scripts/dnn.jquery.js) to the page being served.</summary>
        public static void RequestDnnPluginsRegistration()
        {
            if (HttpContext.Current?.Handler is Page page)
            {
                ClientResourceManager.RegisterScript(page, "Resources/Shared/Scripts/dnn.jquery.js", FileOrder.Js.DefaultPriority);
            }
        }
    }
}
