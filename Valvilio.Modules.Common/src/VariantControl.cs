/*
 * Base placeholder for controls that let a user choose product variants from a variant group.
 * Subclasses supply their child controls, which are added during init, and expose the variants,
 * the selection and the events. The factory maps the group's control type to a list-based
 * subclass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.Modules.Common
{
    abstract class VariantControl : PlaceHolder, IVariantControl
    {
        public int VariantGroupID { get; set; }

        public abstract event EventHandler DataBound;

        public abstract event EventHandler SelectedIndexChanged;

        public abstract IEnumerable<IVariant> SelectedVariants { get; }

        public abstract IEnumerable<string> SelectedValues { get; set; }

        public abstract IEnumerable<IVariant> Variants { get; set; }

        protected override void OnInit(EventArgs e)
        {
            // The children are added before base.OnInit, so they take part in the page lifecycle
            // from the start.
            foreach (Control control in this.VariantControls)
            {
                this.Controls.Add(control);
            }

            base.OnInit(e);
        }

        protected abstract IEnumerable<Control> VariantControls { get; }

        public static VariantControl Create(IVariantGroup group, IEnumerable<IVariant> variants)
        {
            // Grid and TextBox return null, so callers must handle a null result. Any value not
            // listed throws InvalidEnumArgumentException.
            switch (group.VariantControlType)
            {
                case ValvilioVariantControls.Grid:
                    return null;
                case ValvilioVariantControls.TextBox:
                    return null;
                case ValvilioVariantControls.DropDownList:
                    return VariantListControl.Create<VariantDropDownList>(group, variants);
                case ValvilioVariantControls.CheckBoxList:
                    return VariantListControl.Create<VariantCheckBoxList>(group, variants);
                case ValvilioVariantControls.RadioButtonList:
                    return VariantListControl.Create<VariantRadioButtonList>(group, variants);
            }

            throw new InvalidEnumArgumentException();
        }

        /// <summary>
        /// Builds T through its parameterless constructor and copies in the variants and the
        /// group's ID.
        /// </summary>
        private static VariantControl Create<T>(IVariantGroup group, IEnumerable<IVariant> variants) where T : VariantControl, new()
        {
            var control = new T()
            {
                Variants = variants,
                VariantGroupID = group.VariantGroupID
            };

            return control;
        }
    }
}
