// Stand-in for DotNetNuke (DotNetNuke.Entities.Portals): the host names a portal answers to (the host's PortalAlias table).
using System.Collections.Generic;
using DotNetNuke.Data;

namespace DotNetNuke.Entities.Portals
{
    public class PortalAliasInfo
    {
        public int PortalAliasID { get; set; }

        public int PortalID { get; set; }

        public string HTTPAlias { get; set; }

        public bool IsPrimary { get; set; }
    }

    public interface IPortalAliasController
    {
        IEnumerable<PortalAliasInfo> GetPortalAliasesByPortalId(int portalId);
    }

    public class PortalAliasController : Framework.ServiceLocator<IPortalAliasController, PortalAliasController>, IPortalAliasController
    {
        protected override System.Func<IPortalAliasController> GetFactory() => () => new PortalAliasController();

        public IEnumerable<PortalAliasInfo> GetPortalAliasesByPortalId(int portalId)
        {
            // This queries the table on every call, where DNN serves portal aliases from its
            // cache.
            return HostData.Query<PortalAliasInfo>("SELECT * FROM PortalAlias WHERE PortalID = @0 ORDER BY PortalAliasID", portalId);
        }
    }
}
