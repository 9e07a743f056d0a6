/*
 * Internal contract for a control that edits one variant group, matched by group ID, exposing its
 * choices as variant objects or as raw strings.
 */
using System.Collections.Generic;

namespace Valvilio.Modules.Common
{
    internal interface IVariantControl
    {
        int VariantGroupID { get; }
        bool Visible { get; }
        IEnumerable<IVariant> SelectedVariants { get; }
        IEnumerable<string> SelectedValues { get; set; }
    }
}
