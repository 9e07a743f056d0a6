// Stand-in for DotNetNuke: the login page of the site (Login.aspx): checks the user's password (SHA-256 of salt and
// password in the Users table) and signs in with forms authentication; ?logout=1 signs out.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Data;

namespace DotNetNuke.HostSite
{
    public class LoginPage : Page
    {
        protected TextBox Username;
        protected TextBox Password;
        protected Button LoginButton;
        protected Label Message;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Request.QueryString["logout"] == "1")
            {
                FormsAuthentication.SignOut();
                Response.Redirect("~/Default.aspx");
            }
            LoginButton.Click += (s, a) => SignIn();
        }

        private void SignIn()
        {
            var user = HostData.Single<UserPassword>("SELECT Username, PasswordSalt, PasswordHash FROM Users WHERE Username = @0", Username.Text.Trim());
            if (user == null || !string.Equals(Hash(user.PasswordSalt + Password.Text), user.PasswordHash, StringComparison.OrdinalIgnoreCase))
            {
                Message.Text = "The user name or password is wrong.";
                return;
            }
            // The sign-in cookie here is never persistent, whereas DNN's login offers a
            // remember-login choice that makes it persistent.
            FormsAuthentication.RedirectFromLoginPage(user.Username, false);
        }

        private static string Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        private class UserPassword
        {
            public string Username { get; set; }

            public string PasswordSalt { get; set; }

            public string PasswordHash { get; set; }
        }
    }
}
