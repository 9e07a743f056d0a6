// Stand-in for DotNetNuke (DotNetNuke.Entities.Host): host settings, read from web.config appSettings "Host.<name>".
using System.Configuration;

namespace DotNetNuke.Entities.Host
{
    public class Host
    {
        public static bool CrmEnableCompositeFiles => GetBool("CrmEnableCompositeFiles");

        internal static string GetString(string name, string defaultValue = "")
        {
            return ConfigurationManager.AppSettings["Host." + name] ?? defaultValue;
        }

        internal static bool GetBool(string name)
        {
            return bool.TryParse(GetString(name), out var value) && value;
        }
    }
}
