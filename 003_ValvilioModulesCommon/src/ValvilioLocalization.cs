using System.Web.UI;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;

namespace Valvilio.Modules.Common
{
    public sealed class ValvilioLocalization
    {
        /// <summary>
        /// Walks up parents to the nearest PortalModuleBase and uses its resource file; running out
        /// of parents throws NullReferenceException.
        /// </summary>
        public static string GetString(string key, Control control)
        {
            if (control is PortalModuleBase module)
            {
                return Localization.GetString(key, module.LocalResourceFile);
            }

            return GetString(key, control.Parent);
        }
    }
}
