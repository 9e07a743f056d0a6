namespace SelsaVan.Service.License
{
    using System.Security.Principal;
    using System.Net.NetworkInformation;
    using System.Management;


    public partial class Host
    {
        private static string tldListlUrl = "https://publicsuffix.org/list/effective_tld_names.dat";
    }
}
