/*
 * Splits an int's low 16 bits into two little-endian bytes; 0x1234 gives 0x34, 0x12.
 */
using System;

namespace FenteDor.Type
{
    public static class UINT16
    {
        public static byte[] GetBytes(int inInt)
        {
            byte b0 = (byte)inInt;
            byte b1 = (byte)(inInt >> 8);
            return new byte[] { b0, b1 };
        }
    }
}
