/*
 * Bit flags that can be combined with bitwise OR; TLD, SLD and MachineName each use their own bit.
 */
using System;

namespace Valvilio.Modules.Common
{
    [Flags]
    public enum PrilaRenFlags : long
    {
        None = 0L,
        TLD = 2L,
        SLD = 4L,
        MachineName = 65536L,
    }
}
