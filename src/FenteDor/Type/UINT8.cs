/*
 * Wraps a single byte in a one-element array.
 */
using System;

namespace FenteDor.Type
{
    public static class UINT8
    {
        public static byte[] GetBytes(byte bt)
        {
            return new byte[] { bt };
        }
    }
}
