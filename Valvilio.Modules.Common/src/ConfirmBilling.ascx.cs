/*
 * Exposes a settable payment account and a Title that reads and writes lblTitle's text directly.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.Modules.Common
{
	public partial class ConfirmBilling : UserControl
	{
		public IAccount Account { get; set; }
		public string Title { get { return lblTitle.Text; } set { lblTitle.Text = value; } }
	}
}
