/*
 * Adapts a RadioButtonList to VariantListControl so one variant of a group is chosen with radio
 * buttons. Posting back, text and value fields and the variant data source forward to the inner
 * list, and its binding and selection events are re-raised through the base so handlers see this
 * control as sender.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	class VariantRadioButtonList : VariantListControl
	{
		private readonly RadioButtonList rblVariant = new RadioButtonList();
		protected override ListItemCollection Items { get { return rblVariant.Items; } }

		protected override IEnumerable<Control> VariantControls
		{
			get { yield return rblVariant; }
		}

		public override bool AutoPostBack
		{
			get { return rblVariant.AutoPostBack; }
			set { rblVariant.AutoPostBack = value; }
		}

		public override string DataTextField
		{
			get { return rblVariant.DataTextField; }
			set { rblVariant.DataTextField = value; }
		}

		public override string DataValueField
		{
			get { return rblVariant.DataValueField; }
			set { rblVariant.DataValueField = value; }
		}

		public override IEnumerable<IVariant> Variants
		{
			// Returns the data source cast back to variants; as it is not kept in view state, it
			// is null after a postback until reassigned.
			get { return (IEnumerable<IVariant>)rblVariant.DataSource; }
			set { rblVariant.DataSource = value; }
		}

		protected override void OnInit(EventArgs e)
		{
			rblVariant.DataBound += rblVariant_DataBound;
			rblVariant.SelectedIndexChanged += rblVariant_SelectedIndexChanged;
			base.OnInit(e);
		}

		void rblVariant_DataBound(object sender, EventArgs e)
		{
			OnDataBound(new EventArgs());
		}

		void rblVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedIndexChanged(new EventArgs());
		}
	}
}
