// Stand-in for DotNetNuke (DotNetNuke.Entities.Users): a user's membership of a role (UserRoles) and the user's membership data.
using System;

namespace DotNetNuke.Entities.Users
{
    public class UserRoleInfo
    {
        public int UserRoleID { get; set; }

        public int UserID { get; set; }

        public int RoleID { get; set; }

        public int PortalID { get; set; }

        public string RoleName { get; set; }

        /// <summary>Null.NullDate (DateTime.MinValue) when the membership has no start or no end.</summary>
        public DateTime EffectiveDate { get; set; }

        public DateTime ExpiryDate { get; set; }

        public Security.Roles.RoleStatus Status { get; set; }

        public bool IsOwner { get; set; }
    }

    /// <summary>The sign-in data of a user; Password holds the password only where the registration that set it runs.</summary>
    public class UserMembership
    {
        public string Password { get; set; }
    }
}
