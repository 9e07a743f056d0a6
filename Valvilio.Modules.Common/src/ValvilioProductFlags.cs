/*
 * Product bit flags in a 64-bit value; PreventDelete alone takes value 16, which is bit 4.
 */
using System;

namespace Valvilio.Modules.Common
{
    [Flags]
    public enum ValvilioProductFlags : long
    {
        None = 0L,
        PreventDelete = 16L,
    }
}
