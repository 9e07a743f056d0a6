namespace SelsaVan.Service.License
{
    using System.Security.Principal;
    using System.Net.NetworkInformation;
    using System.Management;
    using System.Linq;
    using System.Net;


    public partial class Host
    {
        private static string tldListlUrl = "https://publicsuffix.org/list/effective_tld_names.dat";

        private static string[] tldNames;

        /// <summary>
        /// The public suffixes of the list at the TldListUrl setting, else at tldListlUrl (one a line, "//" comments), read once.
        /// </summary>
        private static string[] GetTldNames()
        {
            if (tldNames == null)
            {
                using (var client = new WebClient())
                {
                    tldNames = client.DownloadString(System.Configuration.ConfigurationManager.AppSettings["TldListUrl"] ?? tldListlUrl).Split('\n')
                        .Select(line => line.Trim())
                        .Where(line => line.Length > 0 && !line.StartsWith("//"))
                        .ToArray();
                }
            }
            return tldNames;
        }
    }
}
