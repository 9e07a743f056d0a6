/*
 * Public description of a variant group: its ID, name, control kind and a settable hidden flag.
 */
namespace Valvilio.Modules.Common
{
    public interface IVariantGroup
    {
        bool Hidden { get; set; }
        int VariantGroupID { get; }
        string VariantGroup { get; }
        ValvilioVariantControls VariantControlType { get; }
    }
}
