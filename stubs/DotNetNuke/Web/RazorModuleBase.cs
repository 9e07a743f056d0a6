// Stand-in for DotNetNuke (DotNetNuke.Web.Razor.RazorModuleBase): a module control that shows its Razor script.
using System;
using System.IO;
using System.Web.Hosting;
using System.Web.UI;
using DotNetNuke.Entities.Modules;

namespace DotNetNuke.Web.Razor
{
    /// <summary>
    /// Renders the script "_{control name}.cshtml" beside the control, when there is one, as the control's content.
    /// </summary>
    public class RazorModuleBase : PortalModuleBase
    {
        protected virtual string RazorScriptFile =>
            TemplateSourceDirectory + "/_" + Path.GetFileNameWithoutExtension(AppRelativeVirtualPath) + ".cshtml";

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var script = RazorScriptFile;
            if (!HostingEnvironment.IsHosted || !File.Exists(HostingEnvironment.MapPath(script))) return;
            var writer = new StringWriter();
            new RazorEngine(script, ModuleContext, LocalResourceFile).Render(writer);
            Controls.Add(new LiteralControl(writer.ToString()));
        }
    }
}
