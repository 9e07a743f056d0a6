// Stand-in for DotNetNuke (DotNetNuke.Entities.Host): host settings, read from web.config appSettings "Host.<name>".
using System.Configuration;

namespace DotNetNuke.Entities.Host
{
    public class Host
    {
        public static bool CrmEnableCompositeFiles => GetBool("CrmEnableCompositeFiles");

        public static string SMTPServer => GetString("SMTPServer");

        public static string SMTPAuthentication => GetString("SMTPAuthentication", "0");

        public static string SMTPUsername => GetString("SMTPUsername");

        public static string SMTPPassword => GetString("SMTPPassword");

        /// <summary>The extensions users may upload ("FileExtensions"; the image types when unset).</summary>
        public static Services.FileSystem.FileExtensionWhitelist AllowedExtensionWhitelist =>
            new Services.FileSystem.FileExtensionWhitelist(GetString("FileExtensions", Common.Globals.glbImageFileTypes));

        internal static string GetString(string name, string defaultValue = "")
        {
            // This stub reads settings from web.config appSettings under a "Host." prefix, unlike
            // DotNetNuke, which keeps host settings in its database.
            return ConfigurationManager.AppSettings["Host." + name] ?? defaultValue;
        }

        internal static bool GetBool(string name)
        {
            return bool.TryParse(GetString(name), out var value) && value;
        }
    }
}
