using System;
using System.Management;

namespace SelsaVan.Service.License
{
    public partial class Host
    {
        /// <summary>
        /// Gets the top-level domain of a url (e.g. "microsoft.com" for http://msdn.microsoft.com).
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetTopLevelDomain(string url)
        {
            // new Uri throws on a null or relative url; only the Uri overloads return null for a
            // null argument.
            return GetTopLevelDomain(new Uri(url));
        }

        public static string GetTopLevelDomain(string url, bool strict)
        {
            return GetTopLevelDomain(new Uri(url), strict);
        }

        public static string GetTopLevelDomain(Uri url)
        {
            return GetTopLevelDomain(url, false);
        }

        /// <summary>
        /// strict is accepted but never read in this method.
        /// </summary>
        public static string GetTopLevelDomain(Uri url, bool strict)
        {
            if (url == null)
            {
                return null;
            }

            // A host with one or two labels, such as "localhost" or "host.com", is returned as is
            // without consulting the suffix list.
            if (url.Host.Split(new[] { '.' }).Length <= 2)
            {
                // if there are only two segments in the host name, e.g. "host.com", return it as the top-level domain
                return url.Host;
            }

            // get the longest common suffix (tld may be composed of multiple segments)
            var tld = string.Empty;
            foreach (var tldName in GetTldNames())
            {
                // The leading dot makes matching whole-label, so "co.uk" matches "bbc.co.uk" but
                // not "xco.uk".
                if (!url.Host.EndsWith("." + tldName, StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                // Longest match wins, so "co.uk" is preferred over "uk" when both are listed.
                if (tldName.Length > tld.Length)
                {
                    tld = tldName;
                }
            }

            if (string.IsNullOrEmpty(tld))
            {
                // no match, return the host name
                return url.Host;
            }

            var tldSegments = tld.Split(new[] { '.' });
            var urlSegments = url.Host.Split(new[] { '.' });

            // use the the number of top-level segments plus one (for instance "reddit" in "reddit.co.uk")
            var relevantUrlSegmentCount = tldSegments.Length + 1;

            tld = string.Empty;

            // Keeps only the last matched-suffix-length + 1 labels. Example: "news.bbc.co.uk" with
            // suffix "co.uk" gives 2 + 1 = 3 labels, "bbc.co.uk".
            for (var i = urlSegments.Length - relevantUrlSegmentCount;
                 i < urlSegments.Length;
                 i++)
            {
                if (tld.Length > 0)
                {
                    tld += ".";
                }

                tld += urlSegments[i];
            }

            return tld;
        }

        /// <summary>
        /// Gets the unique identifier for the current machine if it exists
        /// </summary>
        /// <returns>An empty Guid or the unique identifier</returns>
        public static Guid GetMachineId()
        {
            var retVal = new Guid();

            // Any WMI failure, including a failed connect, leaves retVal as Guid.Empty instead of
            // throwing.
            try
            {
                var scope = new ManagementScope($"\\\\{Environment.MachineName}\\root\\CIMV2", null);
                var query = new ObjectQuery("SELECT UUID FROM Win32_ComputerSystemProduct");

                scope.Connect();
                var searcher = new ManagementObjectSearcher(scope, query);

                foreach (var queryObj in searcher.Get())
                {
                    // TryParse writes Guid.Empty to retVal on failure, so an unparseable UUID
                    // leaves the empty value and the loop moves on to the next object.
                    if (queryObj["UUID"] != null && Guid.TryParse(queryObj["UUID"].ToString(), out retVal))
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // fail quietly
            }

            return retVal;
        }
    }
}
