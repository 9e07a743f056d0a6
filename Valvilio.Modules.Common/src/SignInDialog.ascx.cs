/*
 * Keeps a sign-in dialog's size, title, enabled flag and URLs in view state with defaults, adds
 * the dialog stylesheet to the page head, and redirects to the login or register URL when the
 * matching button is clicked. ValvilioButton appends Key to its CSS class when EnableSignIn is
 * set.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Valvilio.Modules.Common
{
	public partial class SignInDialog : UserControl
	{
		/// <summary>
		/// Created once per application domain, so every dialog and button in the process shares
		/// the same Key until the domain reloads.
		/// </summary>
		private static readonly Guid guid = Guid.NewGuid();
		public static string Key { get { return guid.ToString("N"); } }

		public int Width { get { return ViewState["Width"] as int? ?? 420; } set { ViewState["Width"] = value; } }
		public int Height { get { return ViewState["Height"] as int? ?? 220; } set { ViewState["Height"] = value; } }
		public string Title { get { return ViewState["Title"] as string ?? "Sign In"; } set { ViewState["Title"] = value; } }

		public bool Enabled { get { return ViewState["Enabled"] as bool? ?? false; } set { ViewState["Enabled"] = value; } }
		public string LoginUrl { get { return ViewState["LoginUrl"] as string; } set { ViewState["LoginUrl"] = value; } }
		public string RegisterUrl { get { return ViewState["RegisterUrl"] as string; } set { ViewState["RegisterUrl"] = value; } }

		protected void Page_Init(object sender, EventArgs e)
		{
			Page.Header.Controls.Add(new ValvilioStyleSheet("~/DesktopModules/PelnoRio/css/scSignInDialog.css"));
		}

		protected void btnLogin_Click(object sender, EventArgs e)
		{
			HttpContext.Current.Response.Redirect(LoginUrl);
		}

		protected void btnRegister_Click(object sender, EventArgs e)
		{
			HttpContext.Current.Response.Redirect(RegisterUrl);
		}
	}
}
