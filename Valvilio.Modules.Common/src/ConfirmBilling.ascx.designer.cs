namespace Valvilio.Modules.Common
{
	public partial class ConfirmBilling
	{
		protected global::System.Web.UI.WebControls.Literal lblTitle;
	}
}
