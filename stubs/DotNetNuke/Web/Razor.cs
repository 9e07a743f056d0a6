// Stand-in for DotNetNuke (DotNetNuke.Web.Razor): renders a module's Razor script (.cshtml). The script is parsed with
// System.Web.Razor, compiled once (per change of the file) with the C# CodeDom compiler and run on a DotNetNukeWebPage.
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Razor;
using System.Web.Razor.Generator;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;
using Microsoft.CSharp;

namespace DotNetNuke.Web.Razor
{
    public class RazorEngine
    {
        private static readonly ConcurrentDictionary<string, Tuple<DateTime, Type>> CompiledTypes = new ConcurrentDictionary<string, Tuple<DateTime, Type>>(StringComparer.OrdinalIgnoreCase);

        public RazorEngine(string razorScriptFile, ModuleInstanceContext moduleContext, string localResourceFile)
        {
            RazorScriptFile = razorScriptFile;
            ModuleContext = moduleContext;
            LocalResourceFile = localResourceFile;
        }

        public string RazorScriptFile { get; }

        public ModuleInstanceContext ModuleContext { get; }

        public string LocalResourceFile { get; }

        public void Render(TextWriter writer)
        {
            Render(writer, null);
        }

        public void Render(TextWriter writer, object model)
        {
            var page = (DotNetNukeWebPage)Activator.CreateInstance(GetCompiledType(MapPath(RazorScriptFile)));
            page.Init(writer, new DnnHelper(ModuleContext, LocalResourceFile), model);
            page.Execute();
        }

        private static string MapPath(string path)
        {
            if (File.Exists(path)) return path;
            if (HostingEnvironment.IsHosted) return HostingEnvironment.MapPath(path.Replace('\\', '/'));
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~').Replace('\\', '/').TrimStart('/'));
        }

        private static Type GetCompiledType(string fileName)
        {
            var changed = File.GetLastWriteTimeUtc(fileName);
            if (CompiledTypes.TryGetValue(fileName, out var compiled) && compiled.Item1 == changed) return compiled.Item2;
            var type = Compile(fileName);
            CompiledTypes[fileName] = Tuple.Create(changed, type);
            return type;
        }

        private static Type Compile(string fileName)
        {
            var host = new RazorEngineHost(new CSharpRazorCodeLanguage())
            {
                DefaultBaseClass = typeof(DotNetNukeWebPage).FullName,
                DefaultNamespace = "DotNetNuke.Web.Razor.Compiled",
                DefaultClassName = "RazorScript",
                GeneratedClassContext = new GeneratedClassContext("Execute", "Write", "WriteLiteral", "WriteTo", "WriteLiteralTo", typeof(HelperResult).FullName, "DefineSection")
            };
            foreach (var import in new[] { "System", "System.Collections.Generic", "System.Linq", "System.Web", "DotNetNuke.Web.Razor" }) host.NamespaceImports.Add(import);
            GeneratorResults results;
            using (var reader = new StreamReader(fileName))
            {
                results = new RazorTemplateEngine(host).GenerateCode(reader, null, null, fileName);
            }
            if (!results.Success)
            {
                var error = results.ParserErrors.First();
                throw new HttpParseException(fileName + " (" + (error.Location.LineIndex + 1) + "): " + error.Message);
            }
            var parameters = new CompilerParameters { GenerateInMemory = true };
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !string.IsNullOrEmpty(a.Location)))
            {
                if (!parameters.ReferencedAssemblies.Cast<string>().Any(r => Path.GetFileName(r) == Path.GetFileName(assembly.Location))) parameters.ReferencedAssemblies.Add(assembly.Location);
            }
            if (!parameters.ReferencedAssemblies.Cast<string>().Any(r => Path.GetFileName(r) == "Microsoft.CSharp.dll")) parameters.ReferencedAssemblies.Add(typeof(Microsoft.CSharp.RuntimeBinder.Binder).Assembly.Location);
            using (var provider = new CSharpCodeProvider())
            {
                var compiled = provider.CompileAssemblyFromDom(parameters, results.GeneratedCode);
                var errors = compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).ToList();
                if (errors.Count > 0) throw new HttpCompileException(fileName + ": " + string.Join("; ", errors.Select(e => "(" + e.Line + ") " + e.ErrorText)));
                return compiled.CompiledAssembly.GetType(host.DefaultNamespace + "." + host.DefaultClassName);
            }
        }
    }

    /// <summary>What a script knows of its module: the module, the portal, the user, and the control's resource file.</summary>
    public class DnnHelper
    {
        public DnnHelper(ModuleInstanceContext module, string localResourceFile)
        {
            Module = module;
            LocalResourceFile = localResourceFile;
        }

        public ModuleInstanceContext Module { get; }

        public string LocalResourceFile { get; }

        public PortalSettings Portal => PortalSettings.Current;

        public UserInfo User => UserController.Instance.GetCurrentUserInfo();

        /// <summary>The key's text in the control's resource file; the key itself when it is absent.</summary>
        public string LocalizeString(string key)
        {
            return Localization.GetString(key, LocalResourceFile) ?? key;
        }
    }

    public class HtmlHelper
    {
        public IHtmlString Raw(object value)
        {
            return new HtmlString(value?.ToString());
        }
    }

    /// <summary>Markup that a script's @helper or inline template writes.</summary>
    public class HelperResult : IHtmlString
    {
        private readonly Action<TextWriter> action;

        public HelperResult(Action<TextWriter> action)
        {
            this.action = action;
        }

        public string ToHtmlString()
        {
            using (var writer = new StringWriter())
            {
                action(writer);
                return writer.ToString();
            }
        }

        public void WriteTo(TextWriter writer)
        {
            action(writer);
        }

        public override string ToString() => ToHtmlString();
    }

    /// <summary>The base of a compiled script: Write encodes what is not already markup, WriteLiteral writes as is.</summary>
    public abstract class DotNetNukeWebPage
    {
        private TextWriter output;

        public DnnHelper Dnn { get; private set; }

        public HtmlHelper Html { get; } = new HtmlHelper();

        public dynamic Model { get; private set; }

        internal virtual void Init(TextWriter writer, DnnHelper dnn, object model)
        {
            output = writer;
            Dnn = dnn;
            Model = model;
        }

        public abstract void Execute();

        public virtual void Write(object value)
        {
            WriteTo(output, value);
        }

        public virtual void WriteLiteral(object value)
        {
            WriteLiteralTo(output, value);
        }

        public static void WriteTo(TextWriter writer, object value)
        {
            if (value == null) return;
            if (value is HelperResult helper) helper.WriteTo(writer);
            else if (value is IHtmlString html) writer.Write(html.ToHtmlString());
            else writer.Write(HttpUtility.HtmlEncode(value.ToString()));
        }

        public static void WriteLiteralTo(TextWriter writer, object value)
        {
            writer.Write(value);
        }

        public virtual void WriteAttribute(string name, Tuple<string, int> prefix, Tuple<string, int> suffix, params object[] values)
        {
            WriteAttributeTo(output, name, prefix, suffix, values);
        }

        /// <summary>
        /// Writes an attribute whose value holds code: each value is Tuple(Tuple(prefix, position), Tuple(value, position), literal).
        /// An attribute whose only value is null or false is left out; true writes the attribute's name as its value.
        /// </summary>
        public static void WriteAttributeTo(TextWriter writer, string name, Tuple<string, int> prefix, Tuple<string, int> suffix, params object[] values)
        {
            if (values.Length == 1)
            {
                var only = ValueOf(values[0]);
                if (only == null || only is bool b && !b) return;
            }
            writer.Write(prefix.Item1);
            foreach (dynamic part in values)
            {
                object value = ValueOf(part);
                if (value == null || value is bool f && !f) continue;
                writer.Write(part.Item1.Item1);
                if (value is bool) value = name;
                if ((bool)part.Item3) writer.Write(value);
                else WriteTo(writer, value);
            }
            writer.Write(suffix.Item1);
        }

        private static object ValueOf(dynamic part)
        {
            return part.Item2.Item1;
        }

        public virtual void DefineSection(string name, Action action)
        {
        }
    }

    /// <summary>A script whose model is of type TModel (@inherits DotNetNuke.Web.Razor.DotNetNukeWebPage&lt;TModel&gt;).</summary>
    public abstract class DotNetNukeWebPage<TModel> : DotNetNukeWebPage
    {
        public new TModel Model { get; private set; }

        internal override void Init(TextWriter writer, DnnHelper dnn, object model)
        {
            base.Init(writer, dnn, model);
            Model = (TModel)model;
        }
    }
}
