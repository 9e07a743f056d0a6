// Stand-in for DotNetNuke (DotNetNuke.Framework): the members the modules call, written from their callers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace DotNetNuke.Framework
{
    /// <summary>A lazily made single instance of TContract, made by the factory that TSelf gives.</summary>
    public abstract class ServiceLocator<TContract, TSelf> where TSelf : ServiceLocator<TContract, TSelf>, new()
    {
        private static Lazy<TContract> instance = new Lazy<TContract>(() => new TSelf().GetFactory()(), true);

        public static TContract Instance => instance.Value;

        protected abstract Func<TContract> GetFactory();
    }

    public interface IServicesFramework
    {
        void RequestAjaxAntiForgerySupport();

        void RequestAjaxScriptSupport();
    }

    /// <summary>Asks the page for the services framework script and the anti-forgery token that the Web API checks.</summary>
    public class ServicesFramework : ServiceLocator<IServicesFramework, ServicesFramework>, IServicesFramework
    {
        public const string AntiForgeryName = "__RequestVerificationToken";

        protected override Func<IServicesFramework> GetFactory() => () => new ServicesFramework();

        public void RequestAjaxScriptSupport()
        {
            if (HttpContext.Current?.Handler is Page page)
            {
                page.ClientScript.RegisterClientScriptInclude(typeof(ServicesFramework), "sf", page.ResolveUrl("~/js/dnn.servicesframework.js"));
            }
        }

        public void RequestAjaxAntiForgerySupport()
        {
            RequestAjaxScriptSupport();
            if (HttpContext.Current?.Handler is Page page)
            {
                // The hidden field gets the same random value as the cookie. DNN itself uses
                // ASP.NET's anti-forgery helper, which issues a form token that differs from its
                // cookie token.
                page.ClientScript.RegisterHiddenField(AntiForgeryName, GetAntiForgeryToken(HttpContext.Current));
            }
        }

        /// <summary>The token kept in the visitor's cookie; a request must send it back in a header.</summary>
        public static string GetAntiForgeryToken(HttpContext context)
        {
            var cookie = context.Request.Cookies[AntiForgeryName];
            if (cookie != null && !string.IsNullOrEmpty(cookie.Value)) return cookie.Value;
            var token = Guid.NewGuid().ToString("N");
            context.Response.Cookies.Add(new HttpCookie(AntiForgeryName, token) { HttpOnly = true, Path = "/" });
            context.Request.Cookies.Set(new HttpCookie(AntiForgeryName, token));
            return token;
        }
    }
}

namespace DotNetNuke.Framework.Providers
{
    public class Provider
    {
        public Provider(XmlAttributeCollection attributes)
        {
            Name = attributes["name"]?.Value;
            Type = attributes["type"]?.Value;
            foreach (XmlAttribute attribute in attributes) Attributes.Add(attribute.Name, attribute.Value);
        }

        public string Name { get; }

        public string Type { get; }

        public NameValueCollection Attributes { get; } = new NameValueCollection();
    }

    /// <summary>A provider section of web.config (&lt;dotnetnuke&gt;&lt;data defaultProvider=".."&gt;&lt;providers&gt;&lt;add name=".." .../&gt;).</summary>
    public class ProviderConfiguration
    {
        public string DefaultProvider { get; private set; }

        public Hashtable Providers { get; } = new Hashtable();

        public static ProviderConfiguration GetProviderConfiguration(string strProvider)
        {
            return (ProviderConfiguration)ConfigurationManager.GetSection("dotnetnuke/" + strProvider);
        }

        internal void LoadValuesFromConfigurationXml(XmlNode node)
        {
            DefaultProvider = node.Attributes["defaultProvider"]?.Value;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name != "providers") continue;
                foreach (XmlNode provider in child.ChildNodes)
                {
                    if (provider.Name == "add") Providers[provider.Attributes["name"].Value] = new Provider(provider.Attributes);
                    else if (provider.Name == "remove") Providers.Remove(provider.Attributes["name"].Value);
                    else if (provider.Name == "clear") Providers.Clear();
                }
            }
        }
    }

    /// <summary>Reads a provider section; web.config names it in configSections.</summary>
    public class ProviderConfigurationHandler : IConfigurationSectionHandler
    {
        public virtual object Create(object parent, object context, XmlNode node)
        {
            var config = new ProviderConfiguration();
            config.LoadValuesFromConfigurationXml(node);
            return config;
        }
    }
}
