namespace Valvilio.Modules.Common
{
	public partial class ValvilioButton
	{
		protected global::System.Web.UI.WebControls.Panel pnlValvilioButton;
		protected global::System.Web.UI.WebControls.LinkButton lbValvilioButton;
		protected global::System.Web.UI.WebControls.Panel pnlDNNButton;
		protected global::System.Web.UI.WebControls.LinkButton lbDNNButton;
	}
}
