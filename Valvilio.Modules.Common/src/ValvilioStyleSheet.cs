/*
 * An HtmlLink preset as a CSS stylesheet link, optionally pointing at an app-relative URL that
 * ResolveUrl turns into a client path.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Valvilio.Modules.Common
{
    public class ValvilioStyleSheet : HtmlLink
    {
        public ValvilioStyleSheet()
            : base()
        {
#pragma warning disable CA1062
            // Both constructors pass through this one, so every instance gets the type and rel
            // attributes.
            this.SetAttribute("type", "text/css");
            this.SetAttribute("rel", "stylesheet");
        }

        public ValvilioStyleSheet(string url)
            : this()
        {
            this.Href = this.ResolveUrl(url);
        }
    }
}
