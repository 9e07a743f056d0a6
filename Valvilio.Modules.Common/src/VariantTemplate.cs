/*
 * Builds each ListView row for a variant group: one cell shows the group name and the other hosts
 * a picker created from the group's variants, both hidden for hidden groups. The template
 * remembers every picker it creates, so Variants gathers selections from the visible ones. Host
 * code keeps selections across requests through Serialize, raised on each change, and Deserialize,
 * raised after each picker binds so saved values can be restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valvilio.Modules.Common
{
	public class VariantEventArgs : EventArgs
	{
		private readonly int groupId;
		public int VariantGroupID { get { return groupId; } }
		/// <summary>
		/// Deserialize handlers set this to restore saved selections; if it stays null the picker's
		/// own selection is left untouched.
		/// </summary>
		public IEnumerable<string> SelectedValues { get; set; }

		public VariantEventArgs(int groupId)
		{
			this.groupId = groupId;
		}
	}

	public class VariantTemplate : ITemplate
	{
		public event EventHandler SelectedIndexChanged;
		public event EventHandler<VariantEventArgs> Serialize, Deserialize;

		private readonly ICollection<IVariantControl> variantControls = new List<IVariantControl>();

		public IEnumerable<IVariant> Variants { get { return variantControls.Where(x => x.Visible).SelectMany(x => x.SelectedVariants); } }

		protected virtual void OnSerialize(VariantEventArgs e)
		{
			if (Serialize != null)
				Serialize(this, e);
		}

		protected virtual void OnDeserialize(VariantEventArgs e)
		{
			if (Deserialize != null)
				Deserialize(this, e);
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}

		public void InstantiateIn(Control container)
		{
			var row = new TableRow();
			var tdGroup = new TableCell();
			var tdVariant = new TableCell();
			row.Controls.Add(tdGroup);
			row.Controls.Add(tdVariant);
			container.Controls.Add(row);

			tdGroup.DataBinding += tdGroup_DataBinding;
			tdVariant.DataBinding += tdVariant_DataBinding;
		}

		void uxVariant_DataBound(object sender, EventArgs e)
		{
			var ctrl = (IVariantControl)sender;

			var e2 = new VariantEventArgs(ctrl.VariantGroupID);
			OnDeserialize(e2);
			if (e2.SelectedValues != null)
				ctrl.SelectedValues = e2.SelectedValues;
		}

		void uxVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			var ctrl = (IVariantControl)sender;

			var e2 = new VariantEventArgs(ctrl.VariantGroupID);
			e2.SelectedValues = ctrl.SelectedValues;
			OnSerialize(e2);
			// Serialize is raised first, and the same VariantEventArgs, carrying the group id and
			// current values, is passed on as the args of SelectedIndexChanged.
			OnSelectedIndexChanged(e2);
		}

		void tdGroup_DataBinding(object sender, EventArgs e)
		{
			var tdGroup = (TableCell)sender;
			// Each data item must be a grouping of variants keyed by their group inside a ListView
			// item, or these casts throw.
			var item = (IGrouping<IVariantGroup, IVariant>)((ListViewDataItem)tdGroup.NamingContainer).DataItem;

			tdGroup.Visible = !item.Key.Hidden;
			tdGroup.Text = item.Key.VariantGroup;
		}

		void tdVariant_DataBinding(object sender, EventArgs e)
		{
			var tdVariant = (TableCell)sender;
			var item = (IGrouping<IVariantGroup, IVariant>)((ListViewDataItem)tdVariant.NamingContainer).DataItem;

			var uxVariant = VariantControl.Create(item.Key, item);
			tdVariant.Visible = !item.Key.Hidden;
			// When no picker is created the cell stays empty and nothing is added to Variants.
			if (uxVariant == null)
				return;

			variantControls.Add(uxVariant);
			tdVariant.Controls.Add(uxVariant);

			// Attached before the cell binds its children, which happens after this DataBinding
			// handler returns.
			uxVariant.DataBound += uxVariant_DataBound;
			uxVariant.SelectedIndexChanged += uxVariant_SelectedIndexChanged;
		}
	}
}
