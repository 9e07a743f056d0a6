// Stand-in for DotNetNuke (DotNetNuke.UI.*): client script helpers, user controls and module messages.
using System.Web.UI;

namespace DotNetNuke.UI.Utilities
{
    public class ClientAPI
    {
        /// <summary>The host's client script namespaces.</summary>
        public enum ClientNamespaceReferences
        {
            dnn
        }

        public static void RegisterClientScriptBlock(Page objPage, string key, string strScript)
        {
            objPage?.ClientScript.RegisterClientScriptBlock(typeof(ClientAPI), key, strScript, false);
        }
    }
}

namespace DotNetNuke.UI.UserControls
{
    using System.Web.UI.WebControls;
    using DotNetNuke.Services.Localization;

    /// <summary>A field label; its text comes from the module's resource file by ResourceKey when that key is present.
    /// A user control, as the host's ~/controls/LabelControl.ascx inherits it; markup may also use it as a server control.</summary>
    public class LabelControl : UserControl
    {
        public string Text { get; set; }

        public string ResourceKey { get; set; }

        public string ControlName { get; set; }

        public string Suffix { get; set; }

        public string CssClass { get; set; }

        /// <summary>The field's help, shown as the label's tooltip.</summary>
        public string HelpText { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            var target = string.IsNullOrEmpty(ControlName) ? null : NamingContainer?.FindControl(ControlName);
            if (target != null) writer.AddAttribute(HtmlTextWriterAttribute.For, target.ClientID);
            if (!string.IsNullOrEmpty(HelpText)) writer.AddAttribute(HtmlTextWriterAttribute.Title, HelpText);
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            var module = FindModule(this);
            var text = string.IsNullOrEmpty(ResourceKey) || module == null ? null : Localization.GetString(ResourceKey, module.LocalResourceFile);
            writer.WriteEncodedText((text ?? Text) + Suffix);
            writer.RenderEndTag();
        }

        internal static Entities.Modules.PortalModuleBase FindModule(Control control)
        {
            while (control != null && !(control is Entities.Modules.PortalModuleBase)) control = control.Parent;
            return control as Entities.Modules.PortalModuleBase;
        }
    }

    /// <summary>The rich-text editor of the host: a plain multi-line text box holding HTML.</summary>
    [ValidationProperty("Text")]
    public class TextEditor : CompositeControl
    {
        private readonly TextBox textBox = new TextBox { ID = "Text", TextMode = TextBoxMode.MultiLine, Rows = 20, Columns = 80 };

        public string Text
        {
            get => textBox.Text;
            set => textBox.Text = value;
        }

        /// <summary>The editor that holds the HTML.</summary>
        public TextBox RichText
        {
            get
            {
                EnsureChildControls();
                return textBox;
            }
        }

        protected override void CreateChildControls()
        {
            Controls.Add(textBox);
        }

        protected override void OnInit(System.EventArgs e)
        {
            EnsureChildControls();
            base.OnInit(e);
        }
    }
}

namespace DotNetNuke.UI.Skins.Controls
{
    public class ModuleMessage
    {
        public enum ModuleMessageType
        {
            RedError
        }
    }
}

namespace DotNetNuke.UI.Skins
{
    using System.Web;
    using DotNetNuke.UI.Skins.Controls;

    public class Skin
    {
        /// <summary>Shows an error message above the module that holds control.</summary>
        public static void AddModuleMessage(Control control, string message, ModuleMessage.ModuleMessageType moduleMessageType)
        {
            Control module = UserControls.LabelControl.FindModule(control) ?? control;
            module.Parent.Controls.AddAt(module.Parent.Controls.IndexOf(module),
                new LiteralControl("<div class=\"dnnFormMessage dnnFormError\">" + HttpUtility.HtmlEncode(message) + "</div>"));
        }
    }
}
