namespace Valvilio.Modules.Common
{
	public partial class SignInDialog
	{
		protected global::System.Web.UI.WebControls.Panel dlgSignIn;
	}
}
