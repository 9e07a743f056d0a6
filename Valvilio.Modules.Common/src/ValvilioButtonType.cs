/*
 * Button styles, numbered implicitly from 0 (Normal) to 4 (Orange).
 */
namespace Valvilio.Modules.Common
{
    public enum ValvilioButtonType
    {
        Normal,
        Small,
        White,
        Red,
        Orange
    }
}
