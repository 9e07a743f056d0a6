namespace Valvilio.Modules.Common
{
	public partial class CartItems
	{
		protected global::System.Web.UI.WebControls.GridView gvCart;
	}
}
