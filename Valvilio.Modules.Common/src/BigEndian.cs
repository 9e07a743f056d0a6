/*
 * Reads signed 16-, 32- and 64-bit integers stored most-significant byte first from a byte array
 * at a given offset. On little-endian hosts each method reverses the bytes it took, so
 * BitConverter returns the big-endian value.
 */
using System;
using System.Linq;

namespace Valvilio.Modules.Common
{
    public static class BigEndian
    {
        public static short ToInt16(byte[] source, int offset)
        {
            // Skip and Take copy at most two bytes. If fewer than two remain after offset,
            // BitConverter.ToInt16 throws.
            var bytes = source.Skip(offset).Take(2);

            // Example: the bytes 0x01 0x02 become 0x02 0x01, which a little-endian read turns into
            // 0x0102, or 258.
            if (BitConverter.IsLittleEndian)
            {
                bytes = bytes.Reverse();
            }

            return BitConverter.ToInt16(bytes.ToArray(), 0);
        }

        public static int ToInt32(byte[] source, int offset)
        {
            var bytes = source.Skip(offset).Take(4);

            if (BitConverter.IsLittleEndian)
            {
                bytes = bytes.Reverse();
            }

            return BitConverter.ToInt32(bytes.ToArray(), 0);
        }

        public static long ToInt64(byte[] source, int offset)
        {
            var bytes = source.Skip(offset).Take(8);

            if (BitConverter.IsLittleEndian)
            {
                bytes = bytes.Reverse();
            }

            return BitConverter.ToInt64(bytes.ToArray(), 0);
        }
    }
}
