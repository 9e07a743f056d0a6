// Stand-in for DotNetNuke (DotNetNuke.Security.PortalSecurity): role checks of the current user.
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Security
{
    public class PortalSecurity
    {
        /// <summary>
        /// Whether the current user is in the role: "All Users" holds everyone, "Unauthenticated Users" whoever is not signed
        /// in; other roles as the user holds them.
        /// </summary>
        public static bool IsInRole(string role)
        {
            var user = UserController.Instance.GetCurrentUserInfo();
            if (role == "All Users") return true;
            if (role == "Unauthenticated Users") return user.UserID < 0;
            return user.IsInRole(role);
        }
    }
}
