/*
 * Packs an unsigned long's low 40 bits into five bytes, least significant byte first.
 */
using System;

namespace FenteDor.Type
{
    public static class UINT40
    {
        /// <summary>
        /// Higher bits are dropped: 0x10203040506 yields 06 05 04 03 02.
        /// </summary>
        public static Byte[] GetBytes(ulong inLong)
        { return new byte[5] {(byte)(inLong), (byte)((inLong >> 8) & 0xFF), (byte)((inLong >> 16) & 0xFF), (byte)((inLong >> 24) & 0xFF), (byte)((inLong >> 32) & 0xFF)}; }
    }
}
