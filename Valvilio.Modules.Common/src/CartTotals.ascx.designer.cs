namespace Valvilio.Modules.Common
{
	public partial class CartTotals
	{
		protected global::System.Web.UI.WebControls.Literal lblTitle;
	}
}
