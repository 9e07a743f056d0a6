/*
 * Wraps a LinkButton in a Panel so markup can treat both as one button: text, state, validation,
 * command data and Click and Command handlers forward to the inner button, while view state keeps
 * the resource key, sign-in flag and button type. On load it shows the panel, localizes the text,
 * sets the CSS class for the button type and can tag the button for the sign-in dialog.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	[Obsolete("Use HTML buttons")]
	public partial class ValvilioButton : UserControl
	{
		/// <summary>
		/// Every ValvilioButtonType value needs an entry here, or ButtonCssClass throws
		/// KeyNotFoundException.
		/// </summary>
		private static readonly IDictionary<ValvilioButtonType, string> buttonCssClass = new Dictionary<ValvilioButtonType, string>
		{
			{ ValvilioButtonType.Normal, "scux-button" },
			{ ValvilioButtonType.Small, "scux-button-small" },
			{ ValvilioButtonType.White, "scux-button-white" },
			{ ValvilioButtonType.Red, "scux-button-red" },
			{ ValvilioButtonType.Orange, "scux-button-orange" },
		};
		/// <summary>
		/// Every ValvilioButtonType value needs an entry here, or Page_Load throws
		/// KeyNotFoundException.
		/// </summary>
		private static readonly IDictionary<ValvilioButtonType, string> dnnButtonCssClass = new Dictionary<ValvilioButtonType, string>
		{
			{ ValvilioButtonType.Normal, "dnnPrimaryAction" },
			{ ValvilioButtonType.Small, "dnnSecondaryAction" },
			{ ValvilioButtonType.White, "dnnTertiaryAction" },
			{ ValvilioButtonType.Red, "dnnTertiaryAction" },
			{ ValvilioButtonType.Orange, "mustard" },
		};

		/// <summary>
		/// Always true, so MyPanel and MyButton always resolve to pnlDNNButton and lbDNNButton and
		/// the DNN branch in Page_Load always runs.
		/// </summary>
		private static bool IsDNNButton { get { return true; } }

		private Panel MyPanel { get { return IsDNNButton ? pnlDNNButton : pnlValvilioButton; } }
		private LinkButton MyButton { get { return IsDNNButton ? lbDNNButton : lbValvilioButton; } }

		/// <summary>
		/// Returns the inner button's client id, so client script addressing this control reaches
		/// the rendered link.
		/// </summary>
		public override string ClientID { get { return MyButton.ClientID; } }

		public string CssClass { get { return MyPanel.CssClass; } set { MyPanel.CssClass = value; } }
		public string Text { get { return MyButton.Text; } set { MyButton.Text = value; } }
		public bool Enabled { get { return MyButton.Enabled; } set { MyButton.Enabled = value; } }
		public Int16 TabIndex { get { return MyButton.TabIndex; } set { MyButton.TabIndex = value; } }
		public bool CausesValidation { get { return MyButton.CausesValidation; } set { MyButton.CausesValidation = value; } }
		public string ValidationGroup { get { return MyButton.ValidationGroup; } set { MyButton.ValidationGroup = value; } }
		public string CommandName { get { return MyButton.CommandName; } set { MyButton.CommandName = value; } }
		public string CommandArgument { get { return MyButton.CommandArgument; } set { MyButton.CommandArgument = value; } }
		public string OnClientClick { get { return MyButton.OnClientClick; } set { MyButton.OnClientClick = value; } }

		/// <summary>
		/// Falls back to the control ID and then to an empty string when no key was set.
		/// </summary>
		public string ResourceKey { get { return ViewState["ResourceKey"] as string ?? ID ?? string.Empty; } set { ViewState["ResourceKey"] = value; } }
		public bool EnableSignIn { get { return ViewState["EnableSignIn"] as bool? ?? false; } set { ViewState["EnableSignIn"] = value; } }
		public ValvilioButtonType ButtonType { get { return ViewState["ButtonType"] as ValvilioButtonType? ?? ValvilioButtonType.Normal; } set { ViewState["ButtonType"] = value; } }
		protected string ButtonCssClass { get { return buttonCssClass[ButtonType]; } }

		/// <summary>
		/// Handlers attach directly to the inner LinkButton, so they receive it, not this control,
		/// as sender.
		/// </summary>
		public event EventHandler Click { add { MyButton.Click += value; } remove { MyButton.Click -= value; } }
		public event CommandEventHandler Command { add { MyButton.Command += value; } remove { MyButton.Command -= value; } }

		protected void Page_Load(object sender, EventArgs e)
		{
			MyPanel.Visible = true;

			// An empty or missing localized string leaves the Text set in markup or code
			// unchanged.
			string text = ValvilioLocalization.GetString(ResourceKey, this);
			if (!string.IsNullOrEmpty(text))
				MyButton.Text = text;

			// Assigns the class rather than appending, so any CssClass set on lbDNNButton earlier
			// is replaced; for example Orange gives mustard.
			if (IsDNNButton)
				lbDNNButton.CssClass = dnnButtonCssClass[ButtonType];

			// Runs after the class assignment so the key survives; for example Orange with sign-in
			// enabled gives mustard followed by a space and the Key.
			if (EnableSignIn)
				MyButton.CssClass = string.Format("{0} {1}", MyButton.CssClass, SignInDialog.Key);
		}
	}
}
