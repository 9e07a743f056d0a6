// Stand-in for DotNetNuke (DotNetNuke.Entities.Tabs): the pages of a portal, read from the host's Tabs table.
using DotNetNuke.Data;

namespace DotNetNuke.Entities.Tabs
{
    public class TabInfo
    {
        public int TabID { get; set; }

        public int PortalID { get; set; }

        public string TabName { get; set; }

        public string Title { get; set; }
    }

    public class TabController
    {
        public TabInfo GetTab(int tabId, int portalId)
        {
            return HostData.Single<TabInfo>("SELECT * FROM Tabs WHERE TabID = @0 AND PortalID = @1", tabId, portalId);
        }
    }
}
