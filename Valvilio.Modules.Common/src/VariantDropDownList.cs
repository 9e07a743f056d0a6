/*
 * Adapts a DropDownList to VariantListControl so one variant of a group is picked from a
 * drop-down. Posting back, text and value fields and the variant data source forward to the inner
 * list, and its binding and selection events are re-raised through the base so handlers see this
 * control as sender.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
	class VariantDropDownList : VariantListControl
	{
		private readonly DropDownList ddlVariant = new DropDownList();
		protected override ListItemCollection Items { get { return ddlVariant.Items; } }

		protected override IEnumerable<Control> VariantControls
		{
			get { yield return ddlVariant; }
		}

		public override bool AutoPostBack
		{
			get { return ddlVariant.AutoPostBack; }
			set { ddlVariant.AutoPostBack = value; }
		}

		public override string DataTextField
		{
			get { return ddlVariant.DataTextField; }
			set { ddlVariant.DataTextField = value; }
		}

		public override string DataValueField
		{
			get { return ddlVariant.DataValueField; }
			set { ddlVariant.DataValueField = value; }
		}

		public override IEnumerable<IVariant> Variants
		{
			get { return (IEnumerable<IVariant>)ddlVariant.DataSource; }
			set { ddlVariant.DataSource = value; }
		}

		protected override void OnInit(EventArgs e)
		{
			// The inner events are hooked in OnInit, before base initialization, so they are in
			// place before any data binding or postback event reaches the list.
			ddlVariant.DataBound += ddlVariant_DataBound;
			ddlVariant.SelectedIndexChanged += ddlVariant_SelectedIndexChanged;
			base.OnInit(e);
		}

		void ddlVariant_DataBound(object sender, EventArgs e)
		{
			OnDataBound(new EventArgs());
		}

		void ddlVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedIndexChanged(new EventArgs());
		}
	}
}
