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

        public TabInfo GetTabByName(string tabName, int portalId)
        {
            return HostData.Single<TabInfo>("SELECT * FROM Tabs WHERE TabName = @0 AND PortalID = @1", tabName, portalId);
        }

        /// <summary>The portal's pages by name, but excludeTabId; with includeNoneSpecified first an entry "&lt;None Specified&gt;" (TabID -1).</summary>
        public static System.Collections.Generic.List<TabInfo> GetPortalTabs(int portalId, int excludeTabId, bool includeNoneSpecified, bool includeHidden)
        {
            var tabs = HostData.Query<TabInfo>("SELECT * FROM Tabs WHERE PortalID = @0 AND TabID <> @1 ORDER BY TabName", portalId, excludeTabId);
            if (includeNoneSpecified) tabs.Insert(0, new TabInfo { TabID = -1, PortalID = portalId, TabName = "<None Specified>" });
            return tabs;
        }

        /// <summary>As the four-argument form; the host keeps no deleted pages, and a page's URL is not part of its entry.</summary>
        public static System.Collections.Generic.List<TabInfo> GetPortalTabs(int portalId, int excludeTabId, bool includeNoneSpecified, bool includeHidden, bool includeDeleted, bool includeURL)
        {
            return GetPortalTabs(portalId, excludeTabId, includeNoneSpecified, includeHidden);
        }
    }
}
