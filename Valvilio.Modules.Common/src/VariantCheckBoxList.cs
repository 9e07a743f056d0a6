/*
 * Adapts a CheckBoxList to VariantListControl so several variants of a group can be ticked at
 * once. Posting back, text and value fields and the variant data source all forward to the inner
 * list, and its DataBound and SelectedIndexChanged events are re-raised through the base with this
 * control as sender.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	class VariantCheckBoxList : VariantListControl
	{
		private readonly CheckBoxList cblVariant = new CheckBoxList();
		protected override ListItemCollection Items { get { return cblVariant.Items; } }

		protected override IEnumerable<Control> VariantControls
		{
			get { yield return cblVariant; }
		}

		public override bool AutoPostBack
		{
			get { return cblVariant.AutoPostBack; }
			set { cblVariant.AutoPostBack = value; }
		}

		public override string DataTextField
		{
			get { return cblVariant.DataTextField; }
			set { cblVariant.DataTextField = value; }
		}

		public override string DataValueField
		{
			get { return cblVariant.DataValueField; }
			set { cblVariant.DataValueField = value; }
		}

		public override IEnumerable<IVariant> Variants
		{
			// DataSource is not kept in view state, so after a postback this returns null until
			// Variants is set again.
			get { return (IEnumerable<IVariant>)cblVariant.DataSource; }
			set { cblVariant.DataSource = value; }
		}

		protected override void OnInit(EventArgs e)
		{
			cblVariant.DataBound += cblVariant_DataBound;
			cblVariant.SelectedIndexChanged += cblVariant_SelectedIndexChanged;
			base.OnInit(e);
		}

		void cblVariant_DataBound(object sender, EventArgs e)
		{
			OnDataBound(new EventArgs());
		}

		void cblVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedIndexChanged(new EventArgs());
		}
	}
}
