// Stand-in for DotNetNuke (DotNetNuke.Common.Utilities.Config): an in-memory copy of the site's web.config.
using System.Web.Hosting;
using System.Xml;

namespace DotNetNuke.Common.Utilities
{
    public class Config
    {
        /// <summary>The site's web.config as an XML document (nothing is written back by loading it).</summary>
        public static XmlDocument Load()
        {
            var document = new XmlDocument();
            var path = HostingEnvironment.IsHosted ? HostingEnvironment.MapPath("~/web.config") : System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            document.Load(path);
            return document;
        }

        /// <summary>Sets the appSettings entry of that key in the document, adding it when absent.</summary>
        public static XmlDocument AddAppSetting(XmlDocument xmlDoc, string key, string value)
        {
            var appSettings = xmlDoc.SelectSingleNode("//appSettings") ?? xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("appSettings"));
            var entry = (XmlElement)appSettings.SelectSingleNode("add[@key='" + key.Replace("'", "") + "']");
            if (entry == null)
            {
                entry = xmlDoc.CreateElement("add");
                entry.SetAttribute("key", key);
                appSettings.AppendChild(entry);
            }
            entry.SetAttribute("value", value);
            return xmlDoc;
        }
    }
}
