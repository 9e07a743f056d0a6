namespace Valvilio.Modules.Common
{
	public partial class ConfirmShipping
	{
		protected global::System.Web.UI.WebControls.Literal lblTitle;
	}
}
