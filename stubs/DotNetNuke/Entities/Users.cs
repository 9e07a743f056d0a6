// Stand-in for DotNetNuke (DotNetNuke.Entities.Users): the site's users, read from the host's Users table.
using System.Linq;
using System.Web;
using DotNetNuke.Data;

namespace DotNetNuke.Entities.Users
{
    public class UserInfo
    {
        public int UserID { get; set; } = -1;

        public int PortalID { get; set; }

        public string Username { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string DisplayName { get; set; }

        public string Email { get; set; }

        public bool IsSuperUser { get; set; }

        public UserMembership Membership { get; } = new UserMembership();

        /// <summary>Names of the roles the user holds now.</summary>
        public string[] Roles
        {
            get
            {
                if (UserID < 0) return new string[0];
                return HostData.Query<string>(
                    "SELECT r.RoleName FROM UserRoles ur JOIN Roles r ON r.RoleID = ur.RoleID WHERE ur.UserID = @0 " +
                    "AND (ur.EffectiveDate IS NULL OR ur.EffectiveDate <= NOW()) AND (ur.ExpiryDate IS NULL OR ur.ExpiryDate > NOW())", UserID).ToArray();
            }
            set
            {
            }
        }

        public bool IsInRole(string role)
        {
            return IsSuperUser || (UserID >= 0 && (role == "Registered Users" || Roles.Contains(role)));
        }
    }

    public class UserController
    {
        public static UserController Instance { get; } = new UserController();

        /// <summary>The user of that name; null when there is none.</summary>
        public static UserInfo GetUserByName(string userName)
        {
            return HostData.Single<UserInfo>("SELECT * FROM Users WHERE Username = @0", userName);
        }

        /// <summary>The user of that name (user names are unique in the host, so the portal does not narrow it).</summary>
        public static UserInfo GetUserByName(int portalId, string userName)
        {
            return GetUserByName(userName);
        }

        public UserInfo GetCurrentUserInfo()
        {
            var context = HttpContext.Current;
            if (context == null || context.User == null || !context.User.Identity.IsAuthenticated)
            {
                return new UserInfo();
            }
            if (!(context.Items["UserInfo"] is UserInfo user))
            {
                user = HostData.Single<UserInfo>("SELECT * FROM Users WHERE Username = @0", context.User.Identity.Name) ?? new UserInfo();
                context.Items["UserInfo"] = user;
            }
            return user;
        }

        /// <summary>Adds the user (password stored as SHA-256 of a new salt and Membership.Password); the user gets its new id.</summary>
        public static Security.Membership.UserCreateStatus CreateUser(ref UserInfo user)
        {
            if (GetUserByName(user.Username) != null) return Security.Membership.UserCreateStatus.DuplicateUserName;
            var salt = System.Guid.NewGuid().ToString("N").Substring(0, 8);
            HostData.Execute("INSERT INTO Users (PortalID, Username, FirstName, LastName, DisplayName, Email, PasswordSalt, PasswordHash) " +
                "VALUES (@0, @1, @2, @3, @4, @5, @6, SHA2(CONCAT(@6, @7), 256))", user.PortalID, user.Username, user.FirstName, user.LastName,
                user.DisplayName, user.Email, salt, user.Membership.Password ?? "");
            user.UserID = GetUserByName(user.Username).UserID;
            return Security.Membership.UserCreateStatus.Success;
        }
    }
}

namespace DotNetNuke.Security.Membership
{
    public enum UserCreateStatus
    {
        Success,
        DuplicateUserName
    }
}
