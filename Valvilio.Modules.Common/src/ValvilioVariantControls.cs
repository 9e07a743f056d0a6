/*
 * Kinds of input control a variant group can be shown with; None is 0.
 */
namespace Valvilio.Modules.Common
{
    public enum ValvilioVariantControls
    {
        None,
        TextBox,
        DropDownList,
        CheckBoxList,
        RadioButtonList,
        Grid
    }
}
