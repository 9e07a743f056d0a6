/*
 * Binds the assigned cart to gvCart as soon as the grid initializes, so ShoppingCart must be set
 * before then; LocalizeGridView passes a resource file to DotNetNuke's grid localization.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Services.Localization;

namespace Valvilio.Modules.Common
{
	public partial class CartItems : UserControl
	{
		public IShoppingCart ShoppingCart { get; set; }

		protected void gvCart_Init(object sender, EventArgs e)
		{
			gvCart.DataSource = ShoppingCart;
			gvCart.DataBind();
		}

		public void LocalizeGridView(string resourceFile)
		{
			Localization.LocalizeGridView(ref gvCart, resourceFile);
		}
	}
}
