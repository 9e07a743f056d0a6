/*
 * A stylesheet link whose URL is built from a theme name; for example, theme "Blue" gives
 * themeBlue.css in the shared themes folder.
 */
using System.Web.UI.HtmlControls;

namespace Valvilio.Modules.Common
{
    public sealed class ValvilioTheme : ValvilioStyleSheet
    {
        public ValvilioTheme(string theme)
            : base("~/DesktopModules/PelnoRio/css/themes/theme" + theme + ".css")
        {
        }
    }
}
