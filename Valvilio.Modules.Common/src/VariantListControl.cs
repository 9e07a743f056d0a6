/*
 * Base for the list-based variant pickers: subclasses supply the inner list's items and data
 * settings, while this class turns selected item values back into IVariant objects and re-raises
 * binding and selection events. Create builds a picker already wired to a group's variants.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Linq;

namespace Valvilio.Modules.Common
{
	abstract class VariantListControl : VariantControl
	{
		public abstract bool AutoPostBack { get; set; }
		public abstract string DataTextField { get; set; }
		public abstract string DataValueField { get; set; }
		protected abstract ListItemCollection Items { get; }

		public override IEnumerable<string> SelectedValues
		{
			get { return Items.Cast<ListItem>().Where(li => li.Selected).Select(li => li.Value); }
			// Only selects matching items and never clears others; for example items 3, 5, 8 given
			// values 5 and 8 select 5 and 8 and leave 3 as it was.
			set { foreach (ListItem li in Items) foreach (string s in value) if (li.Value == s) { li.Selected = true; break; } }
		}

		public override IEnumerable<IVariant> SelectedVariants
		{
			// Parses each selected value as an int and keeps variants whose VariantID matches, in
			// selected-item order; selected 5 over variants 3 and 5 yields variant 5, and a
			// non-numeric value throws FormatException.
			get { return SelectedValues.Select(id => int.Parse(id)).SelectMany(vid => Variants, (vid, variant) => new { vid, variant }).Where(a => a.variant.VariantID == a.vid).Select(a => a.variant); }
		}

		public override event EventHandler DataBound;

		protected virtual void OnDataBound(EventArgs e)
		{
			if (DataBound != null)
				DataBound(this, e);
		}

		public override event EventHandler SelectedIndexChanged;

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}

		public static VariantListControl Create<T>(IVariantGroup group, IEnumerable<IVariant> variants) where T : VariantListControl, new()
		{
			// The field names match IVariant properties, which is what lets SelectedVariants read
			// values as VariantIDs; the variants are assigned but not yet bound.
			var variant = new T
			{
				AutoPostBack = true,
				DataTextField = "VariantName",
				DataValueField = "VariantID",
				Variants = variants,
				VariantGroupID = group.VariantGroupID
			};
			return variant;
		}
	}
}
