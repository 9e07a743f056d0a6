// Stand-in for DotNetNuke (DotNetNuke.Security.*): the access levels of module actions and the role controller.
namespace DotNetNuke.Security
{
    /// <summary>Who may use a module action: the host shows an action only to users at that level.</summary>
    public enum SecurityAccessLevel
    {
        ControlPanel = -3,
        SkinObject = -2,
        Anonymous = -1,
        View = 0,
        Edit = 1,
        Admin = 2,
        Host = 3,
        ViewPermissions = 4
    }
}

namespace DotNetNuke.Security.Roles
{
    /// <summary>The portal's roles and who holds them (kept in the host's Roles and UserRoles tables).</summary>
    public class RoleController
    {
    }
}
