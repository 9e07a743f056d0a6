// Stand-in for DotNetNuke (DotNetNuke.Entities.Portals): the portal the request runs in, read from the host's Portals table.
using System.Web;
using DotNetNuke.Data;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Entities.Portals
{
    public class PortalInfo
    {
        public int PortalID { get; set; }

        public string PortalName { get; set; }

        public string HomeDirectory { get; set; }

        public string Email { get; set; }

        public string LogoFile { get; set; }

        public int HomeTabId { get; set; }

        public int LoginTabId { get; set; }

        public int AdministratorRoleId { get; set; }

        public string AdministratorRoleName { get; set; }

        public string CultureCode { get; set; }
    }

    public class PortalSettings
    {
        public PortalSettings()
        {
        }

        public PortalSettings(int portalId)
            : this(PortalController.Instance.GetPortal(portalId))
        {
        }

        public PortalSettings(int tabId, int portalId)
            : this(portalId)
        {
            ActiveTab = new TabController().GetTab(tabId, portalId) ?? ActiveTab;
        }

        public PortalSettings(int tabId, PortalInfo portal)
            : this(portal)
        {
            ActiveTab = new TabController().GetTab(tabId, portal.PortalID) ?? ActiveTab;
        }

        /// <summary>
        /// Only the alias's PortalID is used here; DNN also keeps the alias itself as the settings'
        /// PortalAlias.
        /// </summary>
        public PortalSettings(int tabId, PortalAliasInfo portalAlias)
            : this(tabId, portalAlias.PortalID)
        {
        }

        public PortalSettings(PortalInfo portal)
        {
            PortalId = portal.PortalID;
            PortalName = portal.PortalName;
            HomeDirectory = (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/') + "/" + portal.HomeDirectory.Trim('/') + "/";
            Email = portal.Email;
            LogoFile = portal.LogoFile;
            HomeTabId = portal.HomeTabId;
            LoginTabId = portal.LoginTabId;
            AdministratorRoleId = portal.AdministratorRoleId;
            AdministratorRoleName = portal.AdministratorRoleName;
            CultureCode = portal.CultureCode;
            ActiveTab = new TabController().GetTab(HomeTabId, PortalId) ?? new TabInfo { TabID = HomeTabId, PortalID = PortalId };
        }

        /// <summary>The settings of the portal that the current request runs in (the host puts them in the request).</summary>
        public static PortalSettings Current => HttpContext.Current?.Items["PortalSettings"] as PortalSettings;

        public int PortalId { get; set; }

        public string PortalName { get; set; }

        public string HomeDirectory { get; set; }

        public string HomeDirectoryMapPath => HttpContext.Current?.Server.MapPath(HomeDirectory);

        public string Email { get; set; }

        public string LogoFile { get; set; }

        public int HomeTabId { get; set; }

        public int LoginTabId { get; set; }

        public int AdministratorRoleId { get; set; }

        public string AdministratorRoleName { get; set; }

        public string CultureCode { get; set; }

        public TabInfo ActiveTab { get; set; }

        public UserInfo UserInfo => UserController.Instance.GetCurrentUserInfo();
    }

    public interface IPortalController
    {
        PortalInfo GetPortal(int portalId);

        System.Collections.Generic.List<PortalInfo> GetPortals();
    }

    public class PortalController : Framework.ServiceLocator<IPortalController, PortalController>, IPortalController
    {
        protected override System.Func<IPortalController> GetFactory() => () => new PortalController();

        public static PortalSettings GetCurrentPortalSettings()
        {
            return PortalSettings.Current;
        }

        public PortalInfo GetPortal(int portalId)
        {
            // This reads the database on every call, where DNN serves portals from its cache.
            return HostData.Single<PortalInfo>(
                "SELECT p.*, r.RoleName AS AdministratorRoleName FROM Portals p LEFT JOIN Roles r ON r.RoleID = p.AdministratorRoleId WHERE p.PortalID = @0", portalId);
        }

        /// <summary>Every portal of the host.</summary>
        public System.Collections.Generic.List<PortalInfo> GetPortals()
        {
            return HostData.Query<PortalInfo>(
                "SELECT p.*, r.RoleName AS AdministratorRoleName FROM Portals p LEFT JOIN Roles r ON r.RoleID = p.AdministratorRoleId ORDER BY p.PortalID");
        }
    }
}
