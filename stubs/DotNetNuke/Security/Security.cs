// Stand-in for DotNetNuke (DotNetNuke.Security.*): the access levels of module actions and the role controller.
namespace DotNetNuke.Security
{
    /// <summary>Who may use a module action: the host shows an action only to users at that level.</summary>
    public enum SecurityAccessLevel
    {
        View = 0,
        Edit = 1,
        Admin = 2,
        Host = 3
    }
}

namespace DotNetNuke.Security.Roles
{
    /// <summary>The portal's roles and who holds them (kept in the host's Roles and UserRoles tables).</summary>
    public class RoleController
    {
        private const string UserRoleQuery =
            "SELECT ur.UserRoleID, ur.UserID, ur.RoleID, r.PortalID, r.RoleName, ur.EffectiveDate, ur.ExpiryDate, ur.Status, ur.IsOwner " +
            "FROM UserRoles ur JOIN Roles r ON r.RoleID = ur.RoleID ";

        /// <summary>The roles of the portal, by name.</summary>
        public System.Collections.ArrayList GetPortalRoles(int portalId)
        {
            return new System.Collections.ArrayList(Data.HostData.Query<RoleInfo>("SELECT * FROM Roles WHERE PortalID = @0 ORDER BY RoleName", portalId));
        }

        public RoleInfo GetRole(int roleId, int portalId)
        {
            return Data.HostData.Single<RoleInfo>("SELECT * FROM Roles WHERE RoleID = @0 AND PortalID = @1", roleId, portalId);
        }

        /// <summary>The user's membership of the role (with its dates), or null when the user is not in it.</summary>
        public Entities.Users.UserRoleInfo GetUserRole(int portalId, int userId, int roleId)
        {
            return Data.HostData.Single<Entities.Users.UserRoleInfo>(UserRoleQuery + "WHERE ur.UserID = @0 AND ur.RoleID = @1 AND r.PortalID = @2", userId, roleId, portalId);
        }

        public void AddUserRole(int portalId, int userId, int roleId, System.DateTime expiryDate)
        {
            AddUserRole(portalId, userId, roleId, RoleStatus.Approved, false, Common.Utilities.Null.NullDate, expiryDate);
        }

        public void AddUserRole(int portalId, int userId, int roleId, System.DateTime effectiveDate, System.DateTime expiryDate)
        {
            AddUserRole(portalId, userId, roleId, RoleStatus.Approved, false, effectiveDate, expiryDate);
        }

        /// <summary>Puts the user in the role from effectiveDate until expiryDate (Null.NullDate: no limit); a membership held already takes the new dates.</summary>
        public void AddUserRole(int portalId, int userId, int roleId, RoleStatus status, bool isOwner, System.DateTime effectiveDate, System.DateTime expiryDate)
        {
            var effective = Common.Utilities.Null.GetNull(effectiveDate, System.DBNull.Value);
            var expiry = Common.Utilities.Null.GetNull(expiryDate, System.DBNull.Value);
            var userRole = GetUserRole(portalId, userId, roleId);
            if (userRole == null)
            {
                Data.HostData.Execute("INSERT INTO UserRoles (UserID, RoleID, EffectiveDate, ExpiryDate, Status, IsOwner) VALUES (@0, @1, @2, @3, @4, @5)",
                    userId, roleId, effective, expiry, (int)status, isOwner);
            }
            else
            {
                Data.HostData.Execute("UPDATE UserRoles SET EffectiveDate = @1, ExpiryDate = @2, Status = @3, IsOwner = @4 WHERE UserRoleID = @0",
                    userRole.UserRoleID, effective, expiry, (int)status, isOwner);
            }
            Common.Utilities.DataCache.ClearUserCache(portalId, null);
        }

        /// <summary>With cancel the user leaves the role; otherwise the user holds it (with no end) in that status.</summary>
        public void UpdateUserRole(int portalId, int userId, int roleId, RoleStatus status, bool isOwner, bool cancel)
        {
            var userRole = GetUserRole(portalId, userId, roleId);
            if (cancel)
            {
                if (userRole != null) Data.HostData.Execute("DELETE FROM UserRoles WHERE UserRoleID = @0", userRole.UserRoleID);
                Common.Utilities.DataCache.ClearUserCache(portalId, null);
            }
            else if (userRole == null)
            {
                AddUserRole(portalId, userId, roleId, status, isOwner, Common.Utilities.Null.NullDate, Common.Utilities.Null.NullDate);
            }
        }

        /// <summary>Takes the user out of the role; true when the user held it.</summary>
        public static bool DeleteUserRole(Entities.Users.UserInfo objUser, RoleInfo role, Entities.Portals.PortalSettings portalSettings, bool notifyUser)
        {
            var deleted = Data.HostData.Execute("DELETE FROM UserRoles WHERE UserID = @0 AND RoleID = @1", objUser.UserID, role.RoleID) > 0;
            Common.Utilities.DataCache.ClearUserCache(role.PortalID, objUser.Username);
            return deleted;
        }
    }
}
