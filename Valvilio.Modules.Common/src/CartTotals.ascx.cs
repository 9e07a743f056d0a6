/*
 * Exposes a settable cart and a Title that reads and writes lblTitle's text directly.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.Modules.Common
{
	public partial class CartTotals : UserControl
	{
		public IShoppingCart ShoppingCart { get; set; }
		public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
	}
}
