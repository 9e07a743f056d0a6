/*
 * Looks up a localized string by walking up the control tree from the given control to the nearest
 * DNN module, then reading the key from that module's local resource file.
 */
using System.Web.UI;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;

namespace Valvilio.Modules.Common
{
    public sealed class ValvilioLocalization
    {
        public static string GetString(string key, Control control)
        {
            // Outside a module (a skin, say) there is no resource file to read.
            if (control == null)
            {
                return null;
            }

            if (control is PortalModuleBase module)
            {
                return Localization.GetString(key, module.LocalResourceFile);
            }

            // Recurses through Parent. A control with no module above it eventually reaches a null
            // parent and returns null.
            return GetString(key, control.Parent);
        }
    }
}
