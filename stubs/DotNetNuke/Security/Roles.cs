// Stand-in for DotNetNuke (DotNetNuke.Security.Roles): a portal's roles (the host's Roles table) and the role provider types.
namespace DotNetNuke.Security.Roles
{
    public class RoleInfo
    {
        public int RoleID { get; set; } = -1;

        public int PortalID { get; set; }

        public string RoleName { get; set; }

        public string Description { get; set; }
    }

    /// <summary>The state of a user's membership of a role (UserRoles.Status).</summary>
    public enum RoleStatus
    {
        Pending = -1,
        Disabled = 0,
        Approved = 1
    }

    /// <summary>The provider that keeps roles; the host's is DNNRoleProvider, on its own tables (see RoleController).</summary>
    public abstract class RoleProvider
    {
    }

    public class DNNRoleProvider : RoleProvider
    {
    }
}
